/*
 * Fetches an AFIS type from the online service, either the mapping for a MIN key or the input
 * type, each in a blocking and an asynchronous form. Every call serializes the user logon (and,
 * for the mapping, an argument list) to XML, builds a new service proxy with decompression on, and
 * reads the returned XML twice: first as a status, where a nonzero code becomes an exception
 * carrying its description, then as the AFIS type payload. The asynchronous forms attach a
 * completion handler to the new proxy; the handler detaches itself and passes an
 * AsyncCompletedEventArgs to the delegate in the caller's AsyncUserState. No state is kept between
 * calls.
 */
using System;

namespace LorraVan.Business
{
    public class AfisTypeData
    {
        #region Get Mapping of MIN

        /// <summary>
        /// aUserState is handed to the service as its user state, which is how the completion
        /// handler later finds the caller's delegate.
        /// </summary>
        public void GetMappingAsync(Int32 aMINKey, UserLogon aUserLogon, AsyncUserState aUserState)
        {
            if (aUserLogon == null)
                throw new ArgumentNullException("aUserLogon");
            
            LogonXml vLogon = new LogonXml(aUserLogon);
            string vLogonText = LorraVan.Support.XmlUtilities.SerializeToXml(vLogon, typeof(LogonXml));
            
            ArgumentListXml vArguments = new ArgumentListXml();
            // A key of zero or less sends an empty argument list, so no MINKey argument reaches
            // the service; for example a key of 42 adds one argument with the value "42".
            if (aMINKey > 0)
            {
                Argument vArgument = new Argument();
                vArgument.Name = "MINKey";
                vArgument.Value = aMINKey.ToString();
                vArguments.ArgumentList.Add(vArgument);
            }
            
            string vArgumentText = LorraVan.Support.XmlUtilities.SerializeToXml(vArguments, typeof(ArgumentListXml));
            epcvOnline.epcvOnlineService vService = new epcvOnline.epcvOnlineService();
            vService.EnableDecompression = true;
            // The handler goes on this proxy only, and every call makes a new proxy, so each
            // request gets exactly one completion callback.
            vService.branerexGetAFISMappingCompleted += new LorraVan.Business.epcvOnline.branerexGetAFISMappingCompletedEventHandler(vService_branerexGetAfisMappingCompleted);
            vService.branerexGetAFISMappingAsync(vLogonText, vArgumentText, aUserState);
        }

        void vService_branerexGetAfisMappingCompleted(object sender, LorraVan.Business.epcvOnline.branerexGetAFISMappingCompletedEventArgs e)
        {
            (sender as epcvOnline.epcvOnlineService).branerexGetAFISMappingCompleted -= new LorraVan.Business.epcvOnline.branerexGetAFISMappingCompletedEventHandler(vService_branerexGetAfisMappingCompleted);
            AsyncCompletedEventArgs vEventData = new AsyncCompletedEventArgs();
            // A null user state passes this cast and is handled by the check in the finally block.
            AsyncUserState vUserState = (AsyncUserState)e.UserState;
            try
            {
                vEventData.Cancelled = e.Cancelled;
                vEventData.Error = e.Error;
                vEventData.UserState = vUserState;
                // Returning here still runs the finally block, so the caller learns of a cancel or
                // a transport error with no Result set.
                if (vEventData.Cancelled || vEventData.Error != null)
                    return;
                try
                {
                    // The status is checked before the payload is read, so a nonzero code stops
                    // the handler before it parses the AFIS type.
                    StatusXml vStatus = (StatusXml)LorraVan.Support.XmlUtilities.DeserializeFromXml(e.Result, typeof(StatusXml));
                    if (vStatus.Status.Code != 0)
                        throw new Exception(vStatus.Status.Description);
                    AfisTypeXml vAfisType = (AfisTypeXml)LorraVan.Support.XmlUtilities.DeserializeFromXml(e.Result, typeof(AfisTypeXml));
                    vEventData.Result = vAfisType.AfisType;
                }
                catch (Exception vError)
                {
                    // Status and parsing failures are stored as the Error instead of leaving the
                    // handler, so the delegate is still called.
                    vEventData.Error = vError;
                }
            }
            finally
            {
                // Without a user state or a delegate, the outcome of the request is dropped.
                if (vUserState != null && vUserState.Delegate != null)
                    vUserState.Delegate(vEventData);
            }
        }
        
        /// <summary>
        /// Blocking counterpart of GetMappingAsync: errors from the service call, a nonzero status
        /// code or parsing go straight to the caller as exceptions.
        /// </summary>
        public AfisType GetAfisMapping(Int32 aMINKey, UserLogon aUserLogon)
        {
            if (aUserLogon == null)
                throw new ArgumentNullException("aUserLogon");

            LogonXml vLogon = new LogonXml(aUserLogon);
            string vLogonText = LorraVan.Support.XmlUtilities.SerializeToXml(vLogon, typeof(LogonXml));

            ArgumentListXml vArguments = new ArgumentListXml();
            if (aMINKey > 0)
            {
                Argument vArgument = new Argument();
                vArgument.Name = "MINKey";
                vArgument.Value = aMINKey.ToString();
                vArguments.ArgumentList.Add(vArgument);
            }
            
            string vArgumentText = LorraVan.Support.XmlUtilities.SerializeToXml(vArguments, typeof(ArgumentListXml));
            epcvOnline.epcvOnlineService vService = new epcvOnline.epcvOnlineService();
            vService.EnableDecompression = true;
            // The same response text feeds both deserializations below, first as a status, then as
            // the AFIS type.
            string vResult = vService.branerexGetAFISMapping(vLogonText, vArgumentText);
            StatusXml vStatus = (StatusXml)LorraVan.Support.XmlUtilities.DeserializeFromXml(vResult, typeof(StatusXml));
            if (vStatus.Status.Code != 0)
                throw new Exception(vStatus.Status.Description);
            AfisTypeXml vAfisType = (AfisTypeXml)LorraVan.Support.XmlUtilities.DeserializeFromXml(vResult, typeof(AfisTypeXml));
            return vAfisType.AfisType;
        }
        #endregion

        #region Get AFIS Input

        /// <summary>
        /// Works like GetMappingAsync but sends only the logon, with no argument list; the result
        /// comes back through vService_branerexGetAfisInputCompleted.
        /// </summary>
        public void GetAfisInputAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            if (aUserLogon == null)
                throw new ArgumentNullException("aUserLogon");

            LogonXml vLogon = new LogonXml(aUserLogon);
            string vLogonText = LorraVan.Support.XmlUtilities.SerializeToXml(vLogon, typeof(LogonXml));

            epcvOnline.epcvOnlineService vService = new epcvOnline.epcvOnlineService();
            vService.EnableDecompression = true;
            vService.branerexGetAFISInputCompleted += new LorraVan.Business.epcvOnline.branerexGetAFISInputCompletedEventHandler(vService_branerexGetAfisInputCompleted);
            vService.branerexGetAFISInputAsync(vLogonText, aUserState);
        }

        /// <summary>
        /// Follows the same steps as the mapping handler: detach, copy cancel and error, check the
        /// status, read the AFIS type, then always call the delegate.
        /// </summary>
        void vService_branerexGetAfisInputCompleted(object sender, LorraVan.Business.epcvOnline.branerexGetAFISInputCompletedEventArgs e)
        {
            (sender as epcvOnline.epcvOnlineService).branerexGetAFISInputCompleted -= new LorraVan.Business.epcvOnline.branerexGetAFISInputCompletedEventHandler(vService_branerexGetAfisInputCompleted);
            AsyncCompletedEventArgs vEventData = new AsyncCompletedEventArgs();
            AsyncUserState vUserState = (AsyncUserState)e.UserState;
            try
            {
                vEventData.Cancelled = e.Cancelled;
                vEventData.Error = e.Error;
                vEventData.UserState = vUserState;
                // Returning here still runs the finally block, so a cancelled or failed call
                // reaches the delegate with no Result.
                if (vEventData.Cancelled || vEventData.Error != null)
                    return;
                try
                {
                    StatusXml vStatus = (StatusXml)LorraVan.Support.XmlUtilities.DeserializeFromXml(e.Result, typeof(StatusXml));
                    if (vStatus.Status.Code != 0)
                        throw new Exception(vStatus.Status.Description);
                    AfisTypeXml vAfisType = (AfisTypeXml)LorraVan.Support.XmlUtilities.DeserializeFromXml(e.Result, typeof(AfisTypeXml));
                    vEventData.Result = vAfisType.AfisType;
                }
                catch (Exception vError)
                {
                    vEventData.Error = vError;
                }
            }
            finally
            {
                if (vUserState != null && vUserState.Delegate != null)
                    vUserState.Delegate(vEventData);
            }
        }

        /// <summary>
        /// Blocking counterpart of GetAfisInputAsync; a nonzero status code is thrown as an
        /// exception carrying the service's description.
        /// </summary>
        public AfisType GetAfisInput(UserLogon aUserLogon)
        {
            if (aUserLogon == null)
                throw new ArgumentNullException("aUserLogon");

            LogonXml vLogon = new LogonXml(aUserLogon);
            string vLogonText = LorraVan.Support.XmlUtilities.SerializeToXml(vLogon, typeof(LogonXml));

            epcvOnline.epcvOnlineService vService = new epcvOnline.epcvOnlineService();
            vService.EnableDecompression = true;
            string vResult = vService.branerexGetAFISInput(vLogonText);
            StatusXml vStatus = (StatusXml)LorraVan.Support.XmlUtilities.DeserializeFromXml(vResult, typeof(StatusXml));
            if (vStatus.Status.Code != 0)
                throw new Exception(vStatus.Status.Description);
            AfisTypeXml vAfisType = (AfisTypeXml)LorraVan.Support.XmlUtilities.DeserializeFromXml(vResult, typeof(AfisTypeXml));
            return vAfisType.AfisType;
        }
        #endregion
    }
}
