/*
 * Uploads the file of a file-backed AFIS request as a fingerprint. A request that is not an
 * AfisFileRequest returns without any upload or logging.
 */
using LorraVan.Business.epcvOnline;
using LorraVan.Support;
using Weltadex.PCV.Business.AFIS;

namespace LorraVan.Business
{    
    public partial class AfisRequestMethods
    {
        public void TransmitFingerprint(UserLogon aUserLogon, AFISRequest aAFISRequest, TransferFileWrapper.ProgressChangedDelegate aProgressChangedDelegate, TransferFileWrapper.WorkerCompletedDelegate aProgressCompletedDelegate)
        {
            if (aAFISRequest is AfisFileRequest)
            {
                FileUtilities.LogDebug("TransmitFinger - Start");

                TransferFileWrapper vTransferFileWrapper = new TransferFileWrapper();
                // The caller's handlers are attached only for the synchronous upload and removed
                // after it. If StartUploadSync throws, the removal lines are skipped.
                vTransferFileWrapper.ProgressChanged += aProgressChangedDelegate;
                vTransferFileWrapper.WorkerCompleted += aProgressCompletedDelegate;
                // All five integer arguments are passed as -1; only the type, logon and file name
                // vary.
                vTransferFileWrapper.StartUploadSync(TransferFileWrapper.UploadType.FingerPrint, aUserLogon, -1, -1, -1, -1, -1, ((AfisFileRequest)aAFISRequest).Filename);
                vTransferFileWrapper.ProgressChanged -= aProgressChangedDelegate;
                vTransferFileWrapper.WorkerCompleted -= aProgressCompletedDelegate;

                FileUtilities.LogDebug("TransmitFinger - End");
            }
        }
    }
}
