using System;
using LorraVan.Business;
using LorraVan.Support.Exceptions;
using Xunit;

namespace LorraVan.Tests.Online
{
    /// <summary>
    /// Checks UserData's logon, password, parameter and greeting calls against the server, and that
    /// a refused logon comes back as an exception with a status code, thrown by sync calls and
    /// passed as Error to async ones. Tests log on as the seeded users admin, agent, clerk and idle
    /// with their seeded passwords. ChangedAndResetPasswordsAreKept changes clerk's password and
    /// then resets it, so other tests still log on with clerk123.
    /// </summary>
    [Collection("Server")]
    public class UserTests
    {
        private readonly UserData _userData = new UserData();

        [Fact]
        public void ValidateUserGivesTheUser()
        {
            // Admin resolves to agent key 10, the Head Office client, with administrator rights.
            ePcvUser vUser = _userData.ValidateUser(ServerFixture.Admin);

            Assert.Equal(10, vUser.AgentKey);
            Assert.Equal("Head Office", vUser.ClientName);
            Assert.True(vUser.Administrator);
        }

        [Fact]
        public void ForgotPasswordNeedsAKnownUser()
        {
            // A known user name with an empty password is enough for ForgotPassword.
            _userData.ForgotPassword(ServerFixture.Logon("agent", ""));

            // Assert.Throws checks the exact type, so an unknown name must throw Exception itself,
            // not a subclass.
            Assert.Throws<Exception>(() => _userData.ForgotPassword(ServerFixture.Logon("nobody", "")));
        }

        [Fact]
        public void ChangedAndResetPasswordsAreKept()
        {
            // ChangePassword takes the name and both passwords, not a logon; afterwards only the
            // new password works, and agent key 30 shows it is clerk.
            _userData.ChangePassword("clerk", "clerk123", "changed1");
            Assert.Equal(30, _userData.ValidateUser(ServerFixture.Logon("clerk", "changed1")).AgentKey);
            Assert.Throws<EValidationException>(() => _userData.ValidateUser(ServerFixture.Logon("clerk", "clerk123")));

            // Admin's reset puts back clerk123, the password other tests use.
            _userData.ResetPassword(ServerFixture.Admin, "clerk", "clerk123");
            Assert.Equal(30, _userData.ValidateUser(ServerFixture.Logon("clerk", "clerk123")).AgentKey);

            // Only an administrator resets another agent's password.
            Assert.Throws<Exception>(() => _userData.ResetPassword(ServerFixture.Logon("agent", "agent123"), "clerk", "x"));
        }

        [Fact]
        public void GetParameterAsyncGivesTheParameters()
        {
            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => _userData.GetParameterAsync(ServerFixture.Admin, s));

            Assert.Null(vArgs.Error);
            ExtParameter vParameter = (ExtParameter)vArgs.Result;
            // 5242880 equals 5 × 1024 × 1024.
            Assert.Equal(5242880, vParameter.MaxFileSize);
            Assert.Equal(".pdf", vParameter.FileExtensionList[0].Extension);
        }

        [Fact]
        public void GetGreetingAnswers()
        {
            Assert.False(String.IsNullOrEmpty(_userData.GetGreeting()));
        }

        [Fact]
        public void LogonStatusGivesTheMappedException()
        {
            // Authenticate gives nothing to check; passing means it did not throw.
            _userData.Authenticate(ServerFixture.Admin);

            UserLogon vWrong = ServerFixture.Logon("admin", "wrong");
            // A wrong password gives code -101 from both Authenticate and ValidateUser.
            Assert.Equal(-101, Assert.Throws<EValidationException>(() => _userData.Authenticate(vWrong)).Code);
            Assert.Equal(-101, Assert.Throws<EValidationException>(() => _userData.ValidateUser(vWrong)).Code);

            // A user whose profile is not active may not log on.
            UserLogon vIdle = ServerFixture.Logon("idle", "idle123");
            // An inactive profile gives a different exception type than a wrong password, with
            // code -103.
            Assert.Equal(-103, Assert.Throws<EDisallowLoginException>(() => _userData.Authenticate(vIdle)).Code);
            Assert.Equal(-103, Assert.Throws<EDisallowLoginException>(() => _userData.ValidateUser(vIdle)).Code);
        }

        [Fact]
        public void NullLogonGivesArgumentNullException()
        {
            Assert.Throws<ArgumentNullException>(() => _userData.Authenticate(null));
            Assert.Throws<ArgumentNullException>(() => _userData.ValidateUser(null));
            Assert.Throws<ArgumentNullException>(() => new ClientMethods().GetClientList(null));
            Assert.Throws<ArgumentNullException>(() => new CountryMethods().GetCountryListAsync(null, new AsyncUserState()));
            Assert.Throws<ArgumentNullException>(() => new NotificationMethods().PutNotification(null, new ExtNotification()));
        }

        [Fact]
        public void ServerStatusReachesTheAsyncDelegateAsError()
        {
            UserLogon vWrong = ServerFixture.Logon("admin", "wrong");

            // In an async call the same wrong-password status reaches the delegate as Error, with
            // Result null; the delegate still runs, so Wait returns instead of timing out.
            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => new CountryMethods().GetCountryListAsync(vWrong, s));
            Assert.Null(vArgs.Result);
            Assert.Equal("Unknown user or wrong password.", vArgs.Error.Message);

            // An unknown meta input number such as 99 comes back as an Error whose message
            // contains "Unknown meta input".
            vArgs = ServerFixture.Wait(s => new MetaInputMethods().GetMetaInputAsync(ServerFixture.Admin, s, 99));
            Assert.Contains("Unknown meta input", vArgs.Error.Message);
        }
    }
}
