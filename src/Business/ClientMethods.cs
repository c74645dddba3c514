/*
 * Forwards client, agent and administration-agent queries and agent updates to a new ClientData
 * per call. Synchronous methods return the lists, while asynchronous ones report through an
 * AsyncUserState. Most methods reject a null logon up front. GetClientPropertiesAsync instead
 * checks only the user state, and UpdateAgent checks nothing.
 */
using System;

using LorraVan.Support;
using LorraVan.Business.epcvOnline;

namespace LorraVan.Business
{
	public partial class ClientMethods
	{
		public ClientList GetClientList(UserLogon aUserLogon)
		{
			// The check runs before ClientData is created, so a null logon fails with an exception
			// that names the parameter.
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
			ClientData vClientData = new ClientData();
			return vClientData.GetClientList(aUserLogon);
		}

		public void GetClientListAsync(UserLogon aUserLogon, AsyncUserState aUserState)
		{
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

			ClientData vClientData = new ClientData();
			vClientData.GetClientListAsync(aUserLogon, aUserState);
		}

        public void GetClientPropertiesAsync(UserLogon aUserLogon, ArgumentList aArgumentList, AsyncUserState aUserState)
        {
            // Only the user state is validated; a null logon or argument list goes on to the data
            // layer unchanged.
            if (aUserState == null) throw new ArgumentNullException("aUserState");

            ClientData vClientData = new ClientData();
            vClientData.GetClientPropertiesAsync(aUserLogon, aArgumentList, aUserState);
        }

        public AgentList GetAgentList(UserLogon aUserLogon)
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
            ClientData vClientData = new ClientData();
            return vClientData.GetAgentList(aUserLogon);
        }

        public void GetAgentListAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

            ClientData vClientData = new ClientData();
            vClientData.GetAgentListAsync(aUserLogon, aUserState);
        }

        /// <summary>
        /// Neither argument is checked; both go straight to ClientData.UpdateAgent.
        /// </summary>
        public void UpdateAgent(UserLogon aUserLogon, Agent aAgent)
        {
            ClientData vClientData = new ClientData();
            vClientData.UpdateAgent(aUserLogon, aAgent);
        }

        /// <summary>
        /// Differs from GetAgentList only in the ClientData method it calls.
        /// </summary>
        public AgentList GetAdministrationAgentList(UserLogon aUserLogon)
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

            ClientData vClientData = new ClientData();
            return vClientData.GetAdministrationAgentList(aUserLogon);
        }

        public Agent GetAgent(UserLogon aUserLogon)
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

            ClientData vClientData = new ClientData();
            return vClientData.GetAgent(aUserLogon);
        }
    }
}
