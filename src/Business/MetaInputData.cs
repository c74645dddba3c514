/*
 * Requests meta input from the remote epcvOnline service without blocking. GetMetaInputAsync
 * serializes the logon and the argument list to XML strings, starts the call on a new service
 * proxy and returns at once. vService_GetMetaInputCompleted later deserializes the reply, turns a
 * non-zero status code into an error, and hands the outcome to the delegate in the caller's
 * AsyncUserState.
 */
using System;
using LorraVan.Support;
using LorraVan.Business.epcvOnline;

namespace LorraVan.Business
{
	public class MetaInputData
	{
		#region REMOTE METHODS

		public void GetMetaInputAsync(UserLogon aUserLogon, ArgumentList aArgumentList, AsyncUserState aUserState)
		{
			if (aUserLogon == null)
				throw new ArgumentNullException("aUserLogon");

			// Build logon argument
			LogonXml vLogonXml = new LogonXml(aUserLogon);
			string vLoginArg = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));

			// Build input argument
			GetMetaInputArgumentXml vMetaInputArgXml = new GetMetaInputArgumentXml(aArgumentList);
			string vMetaInputArg = XmlUtilities.SerializeToXml(vMetaInputArgXml, typeof(GetMetaInputArgumentXml));

			// Execute service method
			epcvOnlineService vService = new epcvOnlineService();
			{
				vService.EnableDecompression = true;
				vService.GetMetaInputCompleted += new GetMetaInputCompletedEventHandler(vService_GetMetaInputCompleted);
				vService.GetMetaInputAsync(vLoginArg, vMetaInputArg, aUserState);
			}
		}

		private void vService_GetMetaInputCompleted(object sender, GetMetaInputCompletedEventArgs e)
		{
			(sender as epcvOnlineService).GetMetaInputCompleted -= new GetMetaInputCompletedEventHandler(vService_GetMetaInputCompleted);

			AsyncCompletedEventArgs vAsyncArgs = new AsyncCompletedEventArgs();
			AsyncUserState vUserState = e.UserState as AsyncUserState;

			try
			{
				vAsyncArgs.Cancelled = e.Cancelled;
				vAsyncArgs.Error = e.Error;
				// UserState here receives the AsyncUserState itself, not its Object.
				vAsyncArgs.UserState = vUserState;

				if (vAsyncArgs.Cancelled || vAsyncArgs.Error != null)
					return;

				try
				{
					GetMetaInputResultXml vGetMetaInputRes = XmlUtilities.DeserializeFromXml(e.Result, typeof(GetMetaInputResultXml)) as GetMetaInputResultXml;

					if (vGetMetaInputRes.Status.Code != 0)
						throw new Exception(vGetMetaInputRes.Status.Description);

					vAsyncArgs.Result = vGetMetaInputRes.MetaInput;
				}
				catch (Exception vEx)
				{
					vAsyncArgs.Error = vEx;
				}
			}
			finally
			{
				// The finally block also runs after the early return above. Whenever a delegate is
				// supplied, it is called for cancellation, transport errors, status errors and
				// successes alike.
				if (vUserState != null && vUserState.Delegate != null)
				{
					vUserState.Delegate(vAsyncArgs);
				}
			}
		}

		#endregion REMOTE METHODS
	}
}
