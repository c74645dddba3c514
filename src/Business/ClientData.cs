/*
 * Calls the epcvOnline web service for clients, agents and client properties. Each call wraps the
 * caller's logon in a LogonXml, serializes it to an XML string and deserializes the XML string
 * that comes back. Synchronous methods return the unpacked list or agent, and throw an Exception
 * carrying the service's status description whenever the returned status code is non-zero.
 * Asynchronous methods create a fresh service proxy per call, attach a private completion handler
 * and pass the caller's AsyncUserState through as the proxy's user state. That handler detaches
 * itself, folds cancellation, transport errors and non-zero status codes into an
 * AsyncCompletedEventArgs, and calls the state's Delegate with it.
 */
using System;

using LorraVan.Support;
using LorraVan.Business.epcvOnline;


namespace LorraVan.Business
{
	//==================================================================
	/// <summary> 
	/// Retrieves client data from the middle tier
	/// </summary>
	public class ClientData
	{
		/// <summary>
		/// Retrieves the client list synchronously
		/// </summary>
		/// <param name="aUserLogon">Logon credentials</param>
		/// <returns>ClientList object</returns>
		public ClientList GetClientList( UserLogon aUserLogon )
		{
			// A null logon fails here, before any XML is built or a proxy is created.
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
			
			LogonXml lLogon = new LogonXml( aUserLogon );

			// The request body is the serialized logon alone; no other arguments are sent for the
			// client tree.
			String lRequestXml = XmlUtilities.SerializeToXml(lLogon, typeof(LogonXml));

			epcvOnlineService lService = new epcvOnlineService();			
			// Lets the proxy accept compressed HTTP responses; each method in this class sets it
			// on its own new proxy.
			lService.EnableDecompression = true;
			// Blocks until the service replies; transport failures come out as exceptions from
			// this proxy call.
			String lResponseXml = lService.branerexGetClientTree( lRequestXml );

			GetClientsResultXml lResult = (GetClientsResultXml)
                                          XmlUtilities.DeserializeFromXml(lResponseXml, typeof(GetClientsResultXml));

            // Zero means success; any other code is raised as a plain Exception whose message is
            // the service's description, so callers can't tell codes apart by exception type.
            if (lResult.Status.Code != 0)
                throw new Exception(lResult.Status.Description);

			return lResult.ClientList;
		}

		/// <summary>
		/// Starts the client tree request and returns at once; the result arrives later through
		/// aUserState.Delegate, called from vService_branerexGetClientTreeCompleted, which recovers
		/// aUserState from the proxy's completion arguments.
		/// </summary>
		public void GetClientListAsync(UserLogon aUserLogon, AsyncUserState aUserState)
		{
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
			
			LogonXml lLogon = new LogonXml( aUserLogon );

			String lRequestXml = XmlUtilities.SerializeToXml(lLogon, typeof(LogonXml));

			epcvOnlineService lService = new epcvOnlineService();			
			lService.EnableDecompression = true;
			// The handler is attached to this call's own proxy and removed again when it fires, so
			// each proxy created here carries one request.
			lService.branerexGetClientTreeCompleted += new branerexGetClientTreeCompletedEventHandler(vService_branerexGetClientTreeCompleted);
			lService.branerexGetClientTreeAsync( lRequestXml, aUserState);
		}

		/// <summary>
		/// Removes itself from the raising proxy first; the new delegate matches the attached one
		/// because delegate equality compares target and method. It then copies Cancelled, Error
		/// and the caller's Object into the arguments it will report.
		/// </summary>
		private void vService_branerexGetClientTreeCompleted(object sender, branerexGetClientTreeCompletedEventArgs e)
		{
			(sender as epcvOnlineService).branerexGetClientTreeCompleted -= new branerexGetClientTreeCompletedEventHandler(vService_branerexGetClientTreeCompleted);

			AsyncCompletedEventArgs lArgs = new AsyncCompletedEventArgs();

			// The cast relies on the proxy handing back the AsyncUserState that was given to
			// GetClientListAsync.
			AsyncUserState lUserState = (AsyncUserState) e.UserState;
			try
			{
				lArgs.Cancelled = e.Cancelled;
				lArgs.Error = e.Error;
				lArgs.UserState = lUserState.Object;

				// Returning here still runs the finally block, so the delegate is called with
				// Cancelled or Error set and Result left unset.
				if (lArgs.Cancelled || lArgs.Error != null) return;

				// Parse and status failures are caught and stored in lArgs.Error instead of
				// escaping the event handler, so the caller learns of them through the delegate.
				try 
				{
					GetClientsResultXml lResult = (GetClientsResultXml) 
                                                  XmlUtilities.DeserializeFromXml(e.Result, typeof(GetClientsResultXml));

                    if (lResult.Status.Code != 0)
                        throw new Exception(lResult.Status.Description);

					lArgs.Result = lResult.ClientList;
				}
				catch (Exception ex)
				{
					lArgs.Error = ex;
				}
			}
			finally
			{
				// Runs on success, cancellation, error and early return alike; with no state or no
				// delegate the outcome is dropped.
				if (lUserState != null && lUserState.Delegate != null)
					lUserState.Delegate(lArgs);
			}
		}
	
        /// <summary>
        /// Retrieves the Agent List synchronously
        /// </summary>
        /// <param name="aUserLogon">Logon credentials</param>
        /// <returns>AgentList object</returns>
        public AgentList GetAgentList( UserLogon aUserLogon )
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
			
            LogonXml lLogon = new LogonXml( aUserLogon );

            String lRequestXml = XmlUtilities.SerializeToXml(lLogon, typeof(LogonXml));

            epcvOnlineService lService = new epcvOnlineService();			
            lService.EnableDecompression = true;
            String lResponseXml = lService.branerexGetAgents( lRequestXml );

            GetAgentsResultXml lResult = (GetAgentsResultXml) XmlUtilities.DeserializeFromXml(lResponseXml, typeof(GetAgentsResultXml));

            if (lResult.Status.Code != 0) 
                throw new Exception(lResult.Status.Description);

            return lResult.AgentList;
        }


        /// <summary>
        /// Retrieves the agent list asynchronously
        /// </summary>
        /// <param name="aUserLogon">Logon credentials</param>
        /// <returns>None</returns>
        public void GetAgentListAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            // Same shape as GetClientListAsync: the agent list arrives through aUserState.Delegate
            // via vService_branerexGetAgentsCompleted.
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
			
            LogonXml lLogon = new LogonXml( aUserLogon );

            String lRequestXml = XmlUtilities.SerializeToXml(lLogon, typeof(LogonXml));

            epcvOnlineService lService = new epcvOnlineService();			
            lService.EnableDecompression = true;
            lService.branerexGetAgentsCompleted += new branerexGetAgentsCompletedEventHandler(vService_branerexGetAgentsCompleted);
            lService.branerexGetAgentsAsync(lRequestXml, aUserState);
        }

        private void vService_branerexGetAgentsCompleted(object sender, branerexGetAgentsCompletedEventArgs e)
        {
            (sender as epcvOnlineService).branerexGetAgentsCompleted -= new branerexGetAgentsCompletedEventHandler(vService_branerexGetAgentsCompleted);

            AsyncCompletedEventArgs lArgs = new AsyncCompletedEventArgs();

            AsyncUserState lUserState = (AsyncUserState) e.UserState;
            try
            {
                lArgs.Cancelled = e.Cancelled;
                lArgs.Error = e.Error;
                // Like the client and country handlers, this one passes the AsyncUserState's Object.
                lArgs.UserState = lUserState.Object;

                // As in the client handler, cancellation or a transport error skips parsing but
                // the finally block still reports it.
                if (lArgs.Cancelled || lArgs.Error != null) return;

                try 
                {
                    GetAgentsResultXml lResult = (GetAgentsResultXml) 
                                                  XmlUtilities.DeserializeFromXml(e.Result, typeof(GetAgentsResultXml));
	
                    if (lResult.Status.Code != 0) 
                        throw new Exception(lResult.Status.Description);

                    lArgs.Result = lResult.AgentList;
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
		

		/// <summary>
		/// Sends two XML strings to the service, the serialized logon and a GetRequestXml built
		/// from aArgumentList, and reports back through
		/// vService_branerexGetClientPropertiesCompleted.
		/// </summary>
		public void GetClientPropertiesAsync(UserLogon aLogon, ArgumentList aArgumentList, AsyncUserState aUserState)
		{
			LogonXml lLogon = new LogonXml( aLogon );
			String lLogonXml = XmlUtilities.SerializeToXml(lLogon, typeof(LogonXml));

			GetRequestXml lRequest = new GetRequestXml(aArgumentList);
			String lRequestXml = XmlUtilities.SerializeToXml(lRequest, typeof(GetRequestXml));

			epcvOnlineService lService = new epcvOnlineService();			
			lService.EnableDecompression = true;
			lService.branerexGetClientPropertiesCompleted += new branerexGetClientPropertiesCompletedEventHandler(vService_branerexGetClientPropertiesCompleted);
			lService.branerexGetClientPropertiesAsync(lLogonXml, lRequestXml, aUserState);
		}

		private void vService_branerexGetClientPropertiesCompleted(object sender, branerexGetClientPropertiesCompletedEventArgs e)
		{
			(sender as epcvOnlineService).branerexGetClientPropertiesCompleted -= new branerexGetClientPropertiesCompletedEventHandler(vService_branerexGetClientPropertiesCompleted);

			AsyncCompletedEventArgs lArgs = new AsyncCompletedEventArgs();

			AsyncUserState lUserState = (AsyncUserState) e.UserState;
			try
			{
				lArgs.Cancelled = e.Cancelled;
				lArgs.Error = e.Error;
				lArgs.UserState = lUserState.Object;

				if (lArgs.Cancelled || lArgs.Error != null) return;

				try 
				{
					// The same response string is parsed twice: first as StatusXml to check the
					// status code, then as ArgumentListXml to read its arguments.
					StatusXml lStatus = (StatusXml) XmlUtilities.DeserializeFromXml(e.Result, typeof(StatusXml));

                    if (lStatus.Status.Code != 0)
                        throw new Exception(lStatus.Status.Description);

					ArgumentListXml lArgumentList = (ArgumentListXml) 
                                                    XmlUtilities.DeserializeFromXml(e.Result, typeof(ArgumentListXml));
							
					// UserData gets the argument named XslUrl, while Result carries the raw
					// response XML rather than a parsed object, leaving its interpretation to the
					// caller.
					lArgs.UserData = lArgumentList.ArgumentList.ArgumentByName("XslUrl");
					lArgs.Result = e.Result;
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
		
        /// <summary>
        /// Updates an existing agent
        /// </summary>
        /// <param name="aUserLogon">Logon credentials</param>
        /// <param name="aAgent">Agent to update</param>
        public void UpdateAgent( UserLogon aUserLogon, Agent aAgent)
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

            LogonXml lLogon = new LogonXml( aUserLogon );
            String lLogonXml = XmlUtilities.SerializeToXml(lLogon, typeof(LogonXml));

            ArgumentList lArgumentList = new ArgumentList();
            // Every value is sent as a string; the boolean fields become "True" or "False" through
            // ToString.
            lArgumentList.Add(new Argument(){ Name="ClientKey", Value=aAgent.ClientKey.ToString() });
            lArgumentList.Add(new Argument(){ Name="AgentKey", Value=aAgent.Key.ToString() });
            lArgumentList.Add(new Argument(){ Name="BlockLoginOffline", Value=aAgent.BlockLoginOffline.ToString() });
            lArgumentList.Add(new Argument(){ Name="IsActive", Value=aAgent.IsActive.ToString() });
            lArgumentList.Add(new Argument(){ Name="IsAdministrator", Value=aAgent.IsAdministrator.ToString() });
            // A null or empty mobile number is sent as an empty string, so the MobileNumber
            // argument is always present in the request.
            if (String.IsNullOrEmpty(aAgent.MobileNumber))
                lArgumentList.Add(new Argument() { Name = "MobileNumber", Value = String.Empty});
            else
                lArgumentList.Add(new Argument() { Name = "MobileNumber", Value = aAgent.MobileNumber });
            lArgumentList.Add(new Argument(){ Name="CanSMS", Value=aAgent.CanSMS.ToString() });

            UpdateAgentXml lRequest = new UpdateAgentXml(lArgumentList);
            String lRequestXml = XmlUtilities.SerializeToXml(lRequest, typeof(UpdateAgentXml));
            
            epcvOnlineService lService = new epcvOnlineService();
            lService.EnableDecompression = true;
            // The update sends the logon and the agent arguments as two separate XML strings.
            String lResponseXml = lService.branerexPutAgent( lLogonXml, lRequestXml );

            // Uses as rather than a cast, so a response that doesn't deserialize to
            // UpdateAgentResultXml gives null here.
            UpdateAgentResultXml lResult = (XmlUtilities.DeserializeFromXml(lResponseXml, typeof(UpdateAgentResultXml)) 
                                            as UpdateAgentResultXml);

            if (lResult.Status.Code != 0) throw new Exception(lResult.Status.Description);
        }
		
		
		/// <summary>
		/// Gets a list of all Agents in the database used exclusively by the Administrative Module
		/// </summary>
		public AgentList GetAdministrationAgentList( UserLogon aUserLogon )
		{
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
			
			LogonXml lLogon = new LogonXml( aUserLogon );

			String lRequestXml = XmlUtilities.SerializeToXml(lLogon, typeof(LogonXml));

			epcvOnlineService lService = new epcvOnlineService();			
			lService.EnableDecompression = true;
			// Uses branerexGetAgentList rather than the branerexGetAgents call in GetAgentList,
			// but reads the reply into the same GetAgentsResultXml shape.
			String lResponseXml = lService.branerexGetAgentList( lRequestXml );

			GetAgentsResultXml lResult = (GetAgentsResultXml) XmlUtilities.DeserializeFromXml(lResponseXml, typeof(GetAgentsResultXml));

            if (lResult.Status.Code != 0) throw new Exception(lResult.Status.Description);

			return lResult.AgentList;
		}

		/// <summary>
		/// Retrieves a single agent from the middle tier
		/// </summary>
		/// <param name="aUserLogon">Logon credentials</param>
		/// <returns>Agent object</returns>
		public Agent GetAgent( UserLogon aUserLogon )
		{
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
			
			LogonXml lLogon = new LogonXml( aUserLogon );

			String lRequestXml = XmlUtilities.SerializeToXml(lLogon, typeof(LogonXml));

			epcvOnlineService lService = new epcvOnlineService();			
			lService.EnableDecompression = true;
			String lResponseXml = lService.branerexGetAgent (lRequestXml, "");	// agent key

			GetAgentResultXml lResult = (GetAgentResultXml) XmlUtilities.DeserializeFromXml(lResponseXml, typeof(GetAgentResultXml));

			if(lResult.Status.Code != 0) throw new Exception(lResult.Status.Description);

			// Only the single Agent is returned, after the same status check as the other
			// synchronous calls.
			return lResult.Agent;
		}

	}
}
