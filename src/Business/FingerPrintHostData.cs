using System;

using LorraVan.Business.epcvHost;
using LorraVan.Support;

using Weltadex.PCV.Business.AFIS;

namespace LorraVan.Business
{
    /// <summary>
    /// Provides methods for hosted finger data.
    /// </summary>
    public class FingerprintHostData
    {
        /// <summary>
        /// Starts an asynchronous operation to obtain the hosted fingers.
        /// </summary>
        /// <param name="aUserLogon">The <see cref="UserLogon"/> to authenticate the request.</param>
        /// <param name="aFingerFilter">Finger filter.</param>
        /// <param name="aUserState">A <see cref="AsyncUserState"/> containing any user state.</param>
        /// <remarks>If the operation times out, the system generates a timeout error and cancels the operation.
        /// Once started, there is no external method of cancellation.</remarks>
        public void GetHostedFingersAsync(UserLogon aUserLogon, FingerPrintFilter aFingerFilter, AsyncUserState aUserState)
        {
            if (aUserLogon == null)
                throw new ArgumentNullException("aUserLogon");

            if (aFingerFilter == null)
                throw new ArgumentNullException("aFingerFilter");

            LogonXml xLogon = new LogonXml(aUserLogon);

            string sLogon = XmlUtilities.SerializeToXml(xLogon, typeof(LogonXml));
            string sFilter = XmlUtilities.SerializeToXml(new FingerPrintFilterXml(aFingerFilter), typeof(FingerPrintFilterXml));

            epcvHostService vService = new epcvHostService();
            vService.branerexGetHostedFingersCompleted += new branerexGetHostedFingersCompletedEventHandler(vService_branerexGetHostedFingersCompleted);
            vService.branerexGetHostedFingersAsync(sLogon, sFilter, aUserState);
        }

        /// <summary>
        /// Detaches itself first, so a proxy instance never keeps this object referenced, and a
        /// reused proxy never raises the callback twice.
        /// </summary>
        private void vService_branerexGetHostedFingersCompleted(object sender, branerexGetHostedFingersCompletedEventArgs e)
        {
            ((epcvHostService)(sender)).branerexGetHostedFingersCompleted -= new branerexGetHostedFingersCompletedEventHandler(vService_branerexGetHostedFingersCompleted);

            var args = new AsyncCompletedEventArgs();
            var uState = (AsyncUserState)e.UserState;

            try
            {
                args.Cancelled = e.Cancelled;
                args.Error = e.Error;
                // Passes on only the inner object of the caller's state, so the callback sees what
                // the caller packed rather than the wrapper itself.
                args.UserState = uState.Object;

                // On cancel or transport error the finally block still invokes the callback, with
                // the error or cancel flag set and no result.
                if (args.Cancelled || args.Error != null)
                    return;

                try
                {
                    FingerPrintHostResultXml response = XmlUtilities.DeserializeFromXml(e.Result, typeof(FingerPrintHostResultXml)) as FingerPrintHostResultXml;

                    // A nonzero status code means the service rejected the request; its
                    // description becomes the error handed to the callback.
                    if (response.Status.Code != 0)
                    {
                        throw new Exception(response.Status.Description);
                    }
                    else
                    {
                        args.Result = response.FingerPrintHostList;
                    }
                }
                catch (System.Exception vException)
                {
                    args.Error = vException;
                }
            }
            finally
            {
                // The callback runs on every path, success or failure; with no state or delegate
                // the outcome is dropped silently.
                if (uState != null && uState.Delegate != null)
                {
                    uState.Delegate(args);
                }
            }
        }

        /// <summary>
        /// Start Finger Print AFIS identification to obtain the finger print host key.
        /// </summary>
        /// <param name="aUserLogon">The <see cref="UserLogon"/> to authenticate the request.</param>
        /// <param name="aFingerprint">Finger Print Image</param>
        /// <param name="aAfisRequest">Specifying the request and response type.</param>
        /// <returns>Finger Print Host Key</returns>
        public System.Int32 PutFingerprint(UserLogon aUserLogon, Byte[] aFingerprint, AFISRequest aAfisRequest)
        {
            if (aUserLogon == null)
                throw new ArgumentNullException("aUserLogon");

           if (aFingerprint == null)
                throw new ArgumentNullException("aFingerprint");

            LogonXml xLogon = new LogonXml(aUserLogon);
            string sLogon = XmlUtilities.SerializeToXml(xLogon, typeof(LogonXml));

            FingerprintXml xFinger = new FingerprintXml();
            // The image bytes go into the request as given; no size or format check happens on
            // this side.
            xFinger.Fingerprint.FingerprintData = aFingerprint;
            xFinger.AfisRequest = aAfisRequest;
            string sFinger = XmlUtilities.SerializeToXml(xFinger, typeof(FingerprintXml));

            epcvHostService vService = new epcvHostService();
            // Blocks until the service replies; transport failures propagate to the caller as
            // thrown exceptions.
            string sResult = vService.branerexPutFinger(sLogon, sFinger);

            PutFingerResultXml xResult = XmlUtilities.DeserializeFromXml(sResult, typeof(PutFingerResultXml)) as PutFingerResultXml;
            if (xResult.Status.Code != 0)
            {
                throw new Exception(xResult.Status.Description);
            }

            // A key of zero or below is treated as failure even when the status code reports
            // success, so callers only ever receive a positive key.
            if (xResult.FingerPrintHostExt.FingerPrintHostKey <= 0)
            {
                throw new Exception("Fingerprinthostkey must be greater than 0.");
            }

            return xResult.FingerPrintHostExt.FingerPrintHostKey;
        }
    }
}
