/*
 * Copies a file into the on-disk directory of a target folder. The directory is built from the
 * folder's name chain and rooted at its location's Reference.
 */
using System;

namespace LorraVan.Business
{
    using Support;

    public partial class AfisRequestMethods
    {
        public void ImportFingerRequest(String aFilePath, Folder aTargetFolder)
        {
            String vDirectory = aTargetFolder.Name;

            Folder vParentFolder = aTargetFolder.ParentFolder;

            // Each pass prepends one parent's name; for example, Root > Cases > Week gives
            // "Root\Cases\Week".
            while (vParentFolder != null)
            {
                vDirectory = System.IO.Path.Combine(vParentFolder.Name, vDirectory);
                vParentFolder = vParentFolder.ParentFolder;
            }

            vDirectory = System.IO.Path.Combine(aTargetFolder.Location.Reference, vDirectory);

            String vDestinationPath = System.IO.Path.Combine(vDirectory, System.IO.Path.GetFileName(aFilePath));

            AfisRequestData vAfisRequestData = new AfisRequestData();

            // The copy goes to whatever path NewFileName returns, not necessarily the combined
            // path.
            vDestinationPath = vAfisRequestData.NewFileName(vDestinationPath);

            BRANEREXFile.FileCopy(aFilePath, vDestinationPath);
        }
    }
}
