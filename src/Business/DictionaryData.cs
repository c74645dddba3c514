namespace LorraVan.Business
{
    using epcvOnline;
    using System;
    using Support;

    /// <summary>
    /// This class is used as a place holder for influencers that could inject calls to
    /// web services so they can be tested independently of the WS.  We hide no direct
    /// Business logic in here.
    /// </summary>
    public class DictionaryData
    {
        public DictionaryData()
        {
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Asynchronously invoke the 'FindSimilar' method on the web service.
        /// </summary>
        /// <param name="aUserLogon">Contains context for the Method</param>
        /// <param name="aUserState">Contains delegate to complete Async call.</param>
        public void FindSimilarAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            if (aUserLogon == null)
                throw new ArgumentNullException("aUserLogon");

            LogonXml vUserLogonXml = new LogonXml(aUserLogon);
            string vUserLogonXmlString = XmlUtilities.SerializeToXml(vUserLogonXml, typeof(LogonXml));
            FindSimilarArg vSimilarArg = aUserState.Data as FindSimilarArg;
            string vSimilarArgXmlString = XmlUtilities.SerializeToXml(vSimilarArg, typeof(FindSimilarArg));

            epcvOnlineService vService = new epcvOnlineService().ApplyLorraVanDefaults();
            vService.EnableDecompression = true;
            vService.FindSimilarCompleted += new FindSimilarCompletedEventHandler(vService_FindSimilarAsyncCompleted);
            vService.FindSimilarAsync(vUserLogonXmlString, vSimilarArgXmlString, aUserState);
        }

        /// <summary>
        /// Event handler for async proxy call to FindSimilar.
        /// </summary>
        /// <remarks>
        /// This method replaces the generated proxy code to add exception handling as part of the web method call chain.
        /// </remarks>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event arguments generated</param>
        private void vService_FindSimilarAsyncCompleted(object sender, FindSimilarCompletedEventArgs e)
        {
            (sender as epcvOnlineService).FindSimilarCompleted -= new FindSimilarCompletedEventHandler(vService_FindSimilarAsyncCompleted);
            AsyncCompletedEventArgs vAsyncArgs = new AsyncCompletedEventArgs();
            AsyncUserState vArgsUserState = (AsyncUserState)e.UserState;

            try
            {
                // all we know is completed.
                vAsyncArgs.Cancelled = e.Cancelled;
                vAsyncArgs.Error = e.Error;
                vAsyncArgs.UserState = vArgsUserState.Object; // may not match e.UserState.

                if (vAsyncArgs.Cancelled || vAsyncArgs.Error != null)
                {
                    // we're done
                    return;
                }

                try
                {
                    // has no error. transform to object
                    FindSimilarResult vFindSimilarResult = (FindSimilarResult)XmlUtilities.DeserializeFromXml(e.Result, typeof(FindSimilarResult));
                    if (vFindSimilarResult.Status.Code != 0) // checking for failure...success doesnt mean anything.
                        throw new Exception(vFindSimilarResult.Status.Description);

                    vAsyncArgs.Result = vFindSimilarResult;
                }
                catch (Exception vEx)
                {
                    vAsyncArgs.Error = vEx;
                }
            }
            finally
            {
                // Call back the caller with what we've done.
                if (vArgsUserState != null && vArgsUserState.Delegate != null)
                    vArgsUserState.Delegate(vAsyncArgs);
            }
        }
    }
}
