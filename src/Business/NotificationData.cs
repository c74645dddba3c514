/*
 * Fetches and submits agent notifications through the remote epcvOnline service. Each method
 * serializes the logon into an XML string, and PutNotification also serializes the notification.
 * The call then goes to a fresh proxy with decompression enabled, and the XML reply is
 * deserialized. Any non-zero Status.Code is treated as failure and thrown as an Exception carrying
 * Status.Description. GetNotifications and PutNotification block until the reply arrives.
 * GetNotificationsAsync returns immediately, and its completion handler reports the result or
 * error through the delegate in the caller's AsyncUserState.
 */
using System;
using LorraVan.Support;
using LorraVan.Business.epcvOnline;

namespace LorraVan.Business
{
	internal class NotificationData
	{
		#region REMOTE METHODS

		public NotificationList GetNotifications(UserLogon aUserLogon)
		{
			// Build logon argument
			LogonXml vLogonXml = new LogonXml(aUserLogon);
			string vLoginArg = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));

			// Execute service method
			epcvOnlineService vService = new epcvOnlineService();
			vService.EnableDecompression = true;
			// The service returns XML text rather than typed objects, so the reply must be
			// deserialized before its status can be checked.
			string vRetGetAgentNotification = vService.branerexGetAgentNotifications(vLoginArg);

			// Deserialize outcome
			GetAgentNotificationsXml vNotificationXml = XmlUtilities.DeserializeFromXml(vRetGetAgentNotification, typeof(GetAgentNotificationsXml)) as GetAgentNotificationsXml;

			// Validate outcome
			if (vNotificationXml.Status.Code != 0)
				throw new Exception(vNotificationXml.Status.Description);

			return vNotificationXml.NotificationList;
		}

		public void GetNotificationsAsync(UserLogon aUserLogon, AsyncUserState aUserState)
		{
			if (aUserLogon == null)
				throw new ArgumentNullException("aUserLogon");

			LogonXml vLogonXml = new LogonXml(aUserLogon);
			string vLoginArg = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));

			epcvOnlineService vService = new epcvOnlineService();
			vService.EnableDecompression = true;
			vService.branerexGetAgentNotificationsCompleted += new branerexGetAgentNotificationsCompletedEventHandler(vService_branerexGetAgentNotificationsCompleted);
			vService.branerexGetAgentNotificationsAsync(vLoginArg, aUserState);
		}

		private void vService_branerexGetAgentNotificationsCompleted(object sender, branerexGetAgentNotificationsCompletedEventArgs e)
		{
			(sender as epcvOnlineService).branerexGetAgentNotificationsCompleted -= new branerexGetAgentNotificationsCompletedEventHandler(vService_branerexGetAgentNotificationsCompleted);

			AsyncCompletedEventArgs vAsyncArgs = new AsyncCompletedEventArgs();
			AsyncUserState vUserState = e.UserState as AsyncUserState;

			try
			{
				vAsyncArgs.Cancelled = e.Cancelled;
				vAsyncArgs.Error = e.Error;
				// This handler passes the state's Object as UserState, whereas MetaInputData and
				// PrerequisiteData pass the AsyncUserState itself.
				vAsyncArgs.UserState = vUserState != null ? vUserState.Object : null;

				if (vAsyncArgs.Cancelled || vAsyncArgs.Error != null)
					return;

				try
				{
					GetAgentNotificationsXml vNotificationXml = XmlUtilities.DeserializeFromXml(e.Result, typeof(GetAgentNotificationsXml)) as GetAgentNotificationsXml;

					// A service-side failure thrown here is caught just below. It therefore
					// reaches the delegate as Error, and Result stays unset.
					if (vNotificationXml.Status.Code != 0)
						throw new Exception(vNotificationXml.Status.Description);

					vAsyncArgs.Result = vNotificationXml.NotificationList;
				}
				catch (Exception vEx)
				{
					vAsyncArgs.Error = vEx;
				}
			}
			finally
			{
				if (vUserState != null && vUserState.Delegate != null)
				{
					vUserState.Delegate(vAsyncArgs);
				}
			}
		}

		public ExtNotification PutNotification(UserLogon aUserLogon, ExtNotification aNotification)
		{
			// Build logon argument
			LogonXml vLogonXml = new LogonXml(aUserLogon);
			string vLoginArg = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));

			// Build notification argument
			string vNotificationArg = XmlUtilities.SerializeToXml(aNotification, typeof(ExtNotification));

			// Execute service method
			epcvOnlineService vService = new epcvOnlineService();
			vService.EnableDecompression = true;
			// The reply is read as GetPutAgentNotificationsXml. The method returns the
			// Notification object from that reply, not the argument it was given.
			string vRetPutAgentNotification = vService.branerexPutAgentNotification(vLoginArg, vNotificationArg);

			// Deserialize outcome
			GetPutAgentNotificationsXml vNotificationXml = XmlUtilities.DeserializeFromXml(vRetPutAgentNotification, typeof(GetPutAgentNotificationsXml)) as GetPutAgentNotificationsXml;

			// Validate outcome
			if (vNotificationXml.Status.Code != 0)
				throw new Exception(vNotificationXml.Status.Description);

			return vNotificationXml.Notification;
		}

		#endregion REMOTE METHODS
	}
}
