/*
 * Fetches the country list from the epcvOnline web service, either synchronously or through a
 * completion callback. Both paths serialize the caller's logon as LogonXml and read a
 * GetCountriesResultXml back. A non-zero status code becomes an Exception, thrown directly in
 * GetCountryList and stored in the reported Error for GetCountryListAsync. The async path uses one
 * proxy per call, detaches its handler on completion, and invokes AsyncUserState.Delegate from a
 * finally block.
 */
using System;

using LorraVan.Support;
using LorraVan.Business.epcvOnline;

namespace LorraVan.Business
{
	public class CountryData
	{
		/// <summary>
		/// Retrieves the country list synchronously
		/// </summary>
		/// <param name="aUserLogon">Logon credentials</param>
		/// <returns>CountryList object</returns>
		public CountryList GetCountryList( UserLogon aUserLogon )
		{
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
			
			LogonXml lLogon = new LogonXml( aUserLogon );

			String lRequestXml = XmlUtilities.SerializeToXml(lLogon, typeof(LogonXml));

			epcvOnlineService lService = new epcvOnlineService();			
			lService.EnableDecompression = true;
			String lResponseXml = lService.branerexGetCountries( lRequestXml );

			GetCountriesResultXml lResult = (GetCountriesResultXml) 
                                            XmlUtilities.DeserializeFromXml(lResponseXml, typeof(GetCountriesResultXml));

            // Zero means success; otherwise the service's description becomes the exception
            // message.
            if (lResult.Status.Code != 0) 
                throw new Exception(lResult.Status.Description);

			return lResult.CountryList;
		}

		/// <summary>
		/// Retrieves the country list asynchronously
		/// </summary>
		/// <param name="aUserLogon">Logon credentials</param>
		public void GetCountryListAsync(UserLogon aUserLogon, AsyncUserState aUserState)
		{
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
			
			LogonXml lLogon = new LogonXml( aUserLogon );

			String lRequestXml = XmlUtilities.SerializeToXml(lLogon, typeof(LogonXml));

			epcvOnlineService lService = new epcvOnlineService();			
			lService.EnableDecompression = true;
			// The handler is attached to this call's own proxy, and the reply is reported later
			// through aUserState.Delegate.
			lService.branerexGetCountriesCompleted += new branerexGetCountriesCompletedEventHandler(vService_branerexGetCountriesCompleted);
			lService.branerexGetCountriesAsync( lRequestXml, aUserState);
		}

		private void vService_branerexGetCountriesCompleted(object sender, branerexGetCountriesCompletedEventArgs e)
		{
			(sender as epcvOnlineService).branerexGetCountriesCompleted -= new branerexGetCountriesCompletedEventHandler(vService_branerexGetCountriesCompleted);

			AsyncCompletedEventArgs lArgs = new AsyncCompletedEventArgs();

			AsyncUserState lUserState = (AsyncUserState) e.UserState;
			try
			{
				lArgs.Cancelled = e.Cancelled;
				lArgs.Error = e.Error;
				lArgs.UserState = lUserState.Object;

				// Cancellation or a transport error returns before parsing, yet the finally block
				// still calls the delegate with Result unset.
				if (lArgs.Cancelled || lArgs.Error != null) return;

				try 
				{
					GetCountriesResultXml lResult = (GetCountriesResultXml) 
                                                    XmlUtilities.DeserializeFromXml(e.Result, typeof(GetCountriesResultXml));

                    if (lResult.Status.Code != 0) 
                        throw new Exception(lResult.Status.Description);

					lArgs.Result = lResult.CountryList;
				}
				catch (Exception ex)
				{
					lArgs.Error = ex;
				}
			}
			finally
			{
				if (lUserState != null && lUserState.Delegate != null)
					lUserState.Delegate(lArgs);
			}
		}
	}
}
