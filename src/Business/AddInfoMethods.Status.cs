/*
 * Each setter writes one AddInfoStatus value onto the report. Only when the report is an
 * AddInfoFile does it then write the whole report to that file's FileName through a new
 * AddInfoData. Other report kinds change only in memory. The seven methods differ only in the
 * status they assign. The status is set before the write, so it stays changed in memory even if
 * saving throws.
 */
namespace LorraVan.Business
{
    public partial class AddInfoMethods
    {
        /// <summary>
        /// For a report that is not an AddInfoFile, this method writes the new status nowhere.
        /// </summary>
        public void SetSubmitted(AddInfoReport aAddInfoReport)
        {
            aAddInfoReport.Status = AddInfoStatus.Submitted;
            // The cast below runs only after this type test succeeds, so it cannot raise
            // InvalidCastException.
            if (aAddInfoReport is AddInfoFile)
            {
                AddInfoData vAddInfoData = new AddInfoData();
                vAddInfoData.SaveAddInfoToFile(aAddInfoReport, ((AddInfoFile)aAddInfoReport).FileName);
            }
        }

        /// <summary>
        /// Same pattern as SetSubmitted; only the assigned status differs.
        /// </summary>
        public void SetAlreadyUploaded(AddInfoReport aAddInfoReport)
        {
            aAddInfoReport.Status = AddInfoStatus.AlreadyUploaded;
            if (aAddInfoReport is AddInfoFile)
            {
                AddInfoData vAddInfoData = new AddInfoData();
                vAddInfoData.SaveAddInfoToFile(aAddInfoReport, ((AddInfoFile)aAddInfoReport).FileName);
            }
        }

        public void SetAlreadyReceived(AddInfoReport aAddInfoReport)
        {
            aAddInfoReport.Status = AddInfoStatus.AlreadyReceived;
            if (aAddInfoReport is AddInfoFile)
            {
                AddInfoData vAddInfoData = new AddInfoData();
                vAddInfoData.SaveAddInfoToFile(aAddInfoReport, ((AddInfoFile)aAddInfoReport).FileName);
            }
        }

        public void SetCancelled(AddInfoReport aAddInfoReport)
        {
            aAddInfoReport.Status = AddInfoStatus.Cancelled;
            if (aAddInfoReport is AddInfoFile)
            {
                AddInfoData vAddInfoData = new AddInfoData();
                vAddInfoData.SaveAddInfoToFile(aAddInfoReport, ((AddInfoFile)aAddInfoReport).FileName);
            }
        }

        /// <summary>
        /// Setting New also rewrites the file, so a file-backed report shows the reset status the
        /// next time it is read from disk.
        /// </summary>
        public void SetNew(AddInfoReport aAddInfoReport)
        {
            aAddInfoReport.Status = AddInfoStatus.New;
            if (aAddInfoReport is AddInfoFile)
            {
                AddInfoData vAddInfoData = new AddInfoData();
                vAddInfoData.SaveAddInfoToFile(aAddInfoReport, ((AddInfoFile)aAddInfoReport).FileName);
            }
        }

        public void SetSending(AddInfoReport aAddInfoReport)
        {
            // The file is saved before the method returns, so callers that read the file during an
            // upload see Sending on disk.
            aAddInfoReport.Status = AddInfoStatus.Sending;
            if (aAddInfoReport is AddInfoFile)
            {
                AddInfoData vAddInfoData = new AddInfoData();
                vAddInfoData.SaveAddInfoToFile(aAddInfoReport, ((AddInfoFile)aAddInfoReport).FileName);
            }
        }

        public void SetTransmitted(AddInfoReport aAddInfoReport)
        {
            aAddInfoReport.Status = AddInfoStatus.Transmitted;
            if (aAddInfoReport is AddInfoFile)
            {
                AddInfoData vAddInfoData = new AddInfoData();
                vAddInfoData.SaveAddInfoToFile(aAddInfoReport, ((AddInfoFile)aAddInfoReport).FileName);
            }
        }
    }
}
