/*
 * Retrieves prerequisite groups for a logged-on user from the epcvOnline service, either blocking
 * or asynchronously. Both paths serialize the logon to XML and call the service on a new proxy
 * with decompression enabled. They then read the same XML reply twice: first as StatusXml to check
 * the status, then as PrerequisiteGroupXml to extract the group list. The asynchronous path
 * reports through the delegate in the caller's AsyncUserState once the completion handler has run.
 */
using System;
using LorraVan.Support;
using LorraVan.Business.epcvOnline;

namespace LorraVan.Business
{
	public class PrerequisiteData
	{
		#region REMOTE METHODS

		public PrerequisiteGroupExList GetPrerequisiteGroupList( UserLogon aUserLogon )
		{
			if ( aUserLogon == null )
				throw new ArgumentNullException( "aUserLogon" );

			// Build logon argument
			LogonXml vLogonXml = new LogonXml( aUserLogon );
			string vLoginArg = XmlUtilities.SerializeToXml( vLogonXml, typeof( LogonXml ) );

			// Execute service method
			epcvOnlineService vService = new epcvOnlineService();
			vService.EnableDecompression = true;
			string vPrerequisiteRes = vService.branerexGetPrerequisites( vLoginArg );

			// Deserialize outcome
			StatusXml vStatusXml = XmlUtilities.DeserializeFromXml( vPrerequisiteRes, typeof( StatusXml ) ) as StatusXml;

			// Validated outcome
			if ( vStatusXml.Status.Code != 0 )
				throw new Exception( vStatusXml.Status.Description );
			
			// Valid response
			PrerequisiteGroupXml vPrerequisiteXml = XmlUtilities.DeserializeFromXml( vPrerequisiteRes, typeof( PrerequisiteGroupXml ) ) as PrerequisiteGroupXml;

			// The "as" cast to PrerequisiteGroupExList yields null, rather than throwing, if the
			// deserialized list is not of that type.
			return vPrerequisiteXml.PrerequisiteGroupList as PrerequisiteGroupExList;
		}

		public void GetPrerequisiteGroupListAsync( UserLogon aUserLogon, AsyncUserState aUserState )
		{
			if ( aUserLogon == null )
				throw new ArgumentNullException( "aUserLogon" );

			// Build logon argument
			LogonXml vLogonXml = new LogonXml( aUserLogon );
			string vLoginArg = XmlUtilities.SerializeToXml( vLogonXml, typeof( LogonXml ) );

			// Execute service method
			epcvOnlineService vService = new epcvOnlineService();
			vService.EnableDecompression = true;
			vService.branerexGetPrerequisitesCompleted += new branerexGetPrerequisitesCompletedEventHandler( vService_branerexGetPrerequisitesCompleted );
			vService.branerexGetPrerequisitesAsync( vLoginArg, aUserState );
		}

		/// <summary>
		/// Runs when the asynchronous call ends. It first detaches itself from the per-call proxy,
		/// which serves only this one request.
		/// </summary>
		private void vService_branerexGetPrerequisitesCompleted(object sender, branerexGetPrerequisitesCompletedEventArgs e)
		{
			( sender as epcvOnlineService ).branerexGetPrerequisitesCompleted -= new branerexGetPrerequisitesCompletedEventHandler( vService_branerexGetPrerequisitesCompleted );

			AsyncCompletedEventArgs vAsyncArgs = new AsyncCompletedEventArgs();
			AsyncUserState vUserState = e.UserState as AsyncUserState;

			try
			{
				vAsyncArgs.Cancelled = e.Cancelled;
				vAsyncArgs.Error = e.Error;
				// UserState carries the AsyncUserState itself, as in MetaInputData and unlike
				// NotificationData.
				vAsyncArgs.UserState = vUserState;

				if (vAsyncArgs.Cancelled || vAsyncArgs.Error != null)
					return;

				try
				{
					//Deserialize response
					StatusXml vStatusXml = XmlUtilities.DeserializeFromXml( e.Result, typeof( StatusXml ) ) as StatusXml;

					// Validated outcome
					if ( vStatusXml.Status.Code != 0 )
						throw new Exception( vStatusXml.Status.Description );

					// Valid response
					PrerequisiteGroupXml vPrerequisiteXml = XmlUtilities.DeserializeFromXml( e.Result, typeof( PrerequisiteGroupXml ) ) as PrerequisiteGroupXml;

					vAsyncArgs.Result = vPrerequisiteXml.PrerequisiteGroupList as PrerequisiteGroupExList;
				}
				catch (Exception vEx)
				{
					vAsyncArgs.Error = vEx;
				}
			}
			finally
			{
				// The finally block is also reached from the early return above. Whenever a
				// delegate is supplied, it is called once, whether the call was cancelled, failed
				// or succeeded.
				if (vUserState != null && vUserState.Delegate != null)
				{
					vUserState.Delegate(vAsyncArgs);
				}
			}
		}
		#endregion REMOTE METHODS
	}
}
