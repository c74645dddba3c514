/*
 * Moves an AFIS request through its transmission states. Each setter assigns one
 * AfisRequestStatus. When the request is an AfisFileRequest, it then writes the whole request to
 * its Filename through a new AfisRequestData, so the file keeps the new status. Any other request
 * changes in memory only.
 */
using Weltadex.PCV.Business.AFIS;
namespace LorraVan.Business
{
    public partial class AfisRequestMethods            
    {
        public void SetReady(AFISRequest aAfisRequest)
        {
            // The status is assigned before the save, so the written file carries it.
            aAfisRequest.Status = AfisRequestStatus.Ready;
            if (aAfisRequest is AfisFileRequest)
            {
                AfisRequestData vAfisRequestData = new AfisRequestData();
                vAfisRequestData.SaveAfisRequestToFile(aAfisRequest, ((AfisFileRequest)aAfisRequest).Filename);
            }
        }

        public void SetSending(AFISRequest aAfisRequest)
        {
            aAfisRequest.Status = AfisRequestStatus.Sending;
            if (aAfisRequest is AfisFileRequest)
            {
                AfisRequestData vAfisRequestData = new AfisRequestData();
                vAfisRequestData.SaveAfisRequestToFile(aAfisRequest, ((AfisFileRequest)aAfisRequest).Filename);
            }
        }

        public void SetTransmitted(AFISRequest aAfisRequest)
        {
            aAfisRequest.Status = AfisRequestStatus.Transmitted;
            if (aAfisRequest is AfisFileRequest)
            {
                AfisRequestData vAfisRequestData = new AfisRequestData();
                vAfisRequestData.SaveAfisRequestToFile(aAfisRequest, ((AfisFileRequest)aAfisRequest).Filename);
            }
        }

        public void SetSubmitted(AFISRequest aAfisRequest)
        {
            aAfisRequest.Status = AfisRequestStatus.Submitted;
            if (aAfisRequest is AfisFileRequest)
            {
                AfisRequestData vAfisRequestData = new AfisRequestData();
                vAfisRequestData.SaveAfisRequestToFile(aAfisRequest, ((AfisFileRequest)aAfisRequest).Filename);
            }
        }
    }
}
