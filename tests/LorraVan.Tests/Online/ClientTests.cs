/*
 * Exercises ClientMethods against the shared test server, comparing what the admin logon and an
 * agent logon may see. The admin sees the whole client and agent tree, while the agent sees only
 * its own branch. Each list is checked in its sync or async form, with ServerFixture.Wait turning
 * the async call into event args.
 */
using System.Linq;
using LorraVan.Business;
using Xunit;

namespace LorraVan.Tests.Online
{
    [Collection("Server")]
    public class ClientTests
    {
        private readonly ClientMethods _clients = new ClientMethods();

        [Fact]
        public void ClientTreeHoldsTheUsersClientAndThoseBelow()
        {
            // The admin logon sees clients 1, 2 and 3, in that order.
            Assert.Equal(new[] { 1, 2, 3 }, _clients.GetClientList(ServerFixture.Admin).Select(x => x.Key));

            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => _clients.GetClientListAsync(ServerFixture.Logon("agent", "agent123"), s));
            // The agent sees exactly one client, a branch whose parent is client 1.
            Client vOnly = Assert.Single((ClientList)vArgs.Result);
            Assert.Equal("North Branch", vOnly.Name);
            Assert.Equal(1, vOnly.ParentKey);
        }

        [Fact]
        public void ClientPropertiesGiveTheXslUrlAndTheRawReply()
        {
            ArgumentList vArguments = new ArgumentList();
            vArguments.Add(new Argument() { Name = "ClientKey", Value = "2" });

            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => _clients.GetClientPropertiesAsync(ServerFixture.Admin, vArguments, s));

            Assert.Null(vArgs.Error);
            // UserData carries the XSL argument, and Result is the raw reply text.
            Assert.Equal("http://127.0.0.1/report.xsl", ((Argument)vArgs.UserData).Value);
            Assert.Contains("North Branch", (string)vArgs.Result);
        }

        [Fact]
        public void AgentListsFollowTheClientTree()
        {
            Assert.Equal(new[] { 10, 20, 30 }, _clients.GetAgentList(ServerFixture.Admin).Select(x => x.Key));
            // The administration list is expected to hold four entries, one more than the three
            // agents listed above.
            Assert.Equal(4, _clients.GetAdministrationAgentList(ServerFixture.Admin).Count);

            // The Object set on the state before the call comes back as UserState.
            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => { s.Object = "mine"; _clients.GetAgentListAsync(ServerFixture.Logon("agent", "agent123"), s); });
            Assert.Equal(20, Assert.Single((AgentList)vArgs.Result).Key);
            Assert.Equal("mine", vArgs.UserState);
        }

        [Fact]
        public void GetAgentGivesTheLoggedOnAgent()
        {
            // The admin logon belongs to agent 10, which is flagged as administrator.
            Agent vAgent = _clients.GetAgent(ServerFixture.Admin);

            Assert.Equal(10, vAgent.Key);
            Assert.True(vAgent.IsAdministrator);
        }

        [Fact]
        public void UpdatedAgentIsKept()
        {
            UserLogon vLogon = ServerFixture.Logon("agent", "agent123");
            Agent vAgent = _clients.GetAgent(vLogon);
            vAgent.MobileNumber = "0831234567";
            vAgent.CanSMS = false;

            // The update is kept on the shared server, so the changed mobile number and SMS flag
            // stay visible to later tests in the collection.
            _clients.UpdateAgent(vLogon, vAgent);

            Agent vRead = _clients.GetAgent(vLogon);
            Assert.Equal("0831234567", vRead.MobileNumber);
            Assert.False(vRead.CanSMS);
        }
    }
}
