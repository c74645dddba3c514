/*
 * Fetches prepaid pool totals for a logged-on user with a blocking call to the epcvOnline service.
 * The logon is serialized to XML, the XML reply is deserialized, and a non-zero status code is
 * thrown as an Exception carrying the service's description.
 */
using System;
using LorraVan.Support;
using LorraVan.Business.epcvOnline;

namespace LorraVan.Business
{
	public class PrepaidData
	{
		#region REMOTE METHODS

		public PrepaidPoolList GetPrepaidPoolTotals( UserLogon aUserLogon )
		{
			if ( aUserLogon == null )
				throw new ArgumentNullException( "aUserLogon" );

			// Build logon argument
			LogonXml vLogonXml = new LogonXml( aUserLogon );
			string vLoginArg = XmlUtilities.SerializeToXml( vLogonXml, typeof( LogonXml ) );

			// Execute service method
			epcvOnlineService vService = new epcvOnlineService();
			vService.EnableDecompression = true;
			string vRetPrepaidPoolRes = vService.GetPrepaidPoolTotals( vLoginArg, "" );

			// Deserialize outcome
			GetPrepaidPoolTotalsResultXml vPrepaidPoolXml = XmlUtilities.DeserializeFromXml( vRetPrepaidPoolRes, typeof( GetPrepaidPoolTotalsResultXml ) ) as GetPrepaidPoolTotalsResultXml;

			// Validated outcome
			if ( vPrepaidPoolXml.Status.Code != 0 )
				throw new Exception( vPrepaidPoolXml.Status.Description );

			return vPrepaidPoolXml.PrepaidPoolList;
		}
		#endregion REMOTE METHODS
	}
}
