/*
 * Uploads a file-backed add-info report synchronously through a TransferFileWrapper. The report's
 * client, inquiry, credential, type and add-info keys are passed along with its file path. Reports
 * that are not files are skipped without error.
 */
using LorraVan.Business.epcvOnline;
using LorraVan.Support;

namespace LorraVan.Business
{
    public partial class AddInfoMethods
    {
        public void TransmitAddInfo(UserLogon aUserLogon, AddInfoReport aAddInfoReport, TransferFileWrapper.ProgressChangedDelegate aProgressChangedDelegate, TransferFileWrapper.WorkerCompletedDelegate aProgressCompletedDelegate)
        {
            if (aAddInfoReport is AddInfoFile)
            {
                FileUtilities.LogDebug("TransmitRequest - Start");

                TransferFileWrapper vTransferFileWrapper = new TransferFileWrapper();
                // The caller's handlers are attached before the upload starts, so they receive
                // progress and completion events raised during StartUploadSync.
                vTransferFileWrapper.ProgressChanged += aProgressChangedDelegate;
                vTransferFileWrapper.WorkerCompleted += aProgressCompletedDelegate;
                vTransferFileWrapper.StartUploadSync(TransferFileWrapper.UploadType.AddInfo, aUserLogon, aAddInfoReport.ClientKey, aAddInfoReport.InquiryKey, aAddInfoReport.CredentialKey, aAddInfoReport.AddInfoTypeKey, aAddInfoReport.AddInfoKey, ((AddInfoFile)aAddInfoReport).FileName);
                // The handlers are detached after the upload returns so the wrapper keeps no
                // reference to them. If StartUploadSync throws, these lines do not run and the
                // handlers stay on the discarded wrapper.
                vTransferFileWrapper.ProgressChanged -= aProgressChangedDelegate;
                vTransferFileWrapper.WorkerCompleted -= aProgressCompletedDelegate;

                FileUtilities.LogDebug("TransmitRequest - End");
            }
        }
    }
}
