/*
 * Each call creates a new AddInfoData and forwards the report to it, so nothing is kept between
 * calls.
 */
namespace LorraVan.Business
{
    public partial class AddInfoMethods
    {
        public void Open(AddInfoReport aAddInfoReport)
        {
            new AddInfoData().Open(aAddInfoReport);
        }

        public void Close(AddInfoReport aAddInfoReport)
        {
            new AddInfoData().Close(aAddInfoReport);
        }

        public void Save(AddInfoReport aAddInfoReport)
        {
            // The "as" cast passes null on when the report is not an AddInfoFile.
            new AddInfoData().SaveAddInfoFile(aAddInfoReport as AddInfoFile);
        }
    }
}
