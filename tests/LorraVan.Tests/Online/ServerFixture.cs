using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using LorraVan.Business;
using LorraVan.Stubs;
using Xunit;

namespace LorraVan.Tests.Online
{
    /// <summary>
    /// Starts the epcvServer stand-in in this process on a free loopback port, with its seed data
    /// and a fresh upload folder, and points every service URL of the library's settings at it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public readonly string UploadFolder = Path.Combine(Path.GetTempPath(), "epcv-" + Guid.NewGuid().ToString("N"));
        private readonly EpcvServer _server;

        public ServerFixture()
        {
            TcpListener vFree = new TcpListener(IPAddress.Loopback, 0);
            vFree.Start();
            int vPort = ((IPEndPoint)vFree.LocalEndpoint).Port;
            vFree.Stop();

            _server = new EpcvServer(Path.Combine(Path.GetDirectoryName(typeof(EpcvServer).Assembly.Location), "seed.xml"), UploadFolder);
            _server.Start(vPort);

            // Settings is internal: reach its Default through reflection and keep each URL's path.
            Type vType = typeof(UserData).Assembly.GetType("LorraVan.Business.Properties.Settings");
            ApplicationSettingsBase vSettings = (ApplicationSettingsBase)vType.GetProperty("Default", BindingFlags.Public | BindingFlags.Static).GetValue(null, null);
            foreach (SettingsProperty vProperty in vSettings.Properties)
                vSettings[vProperty.Name] = "http://127.0.0.1:" + vPort + new Uri((string)vSettings[vProperty.Name]).AbsolutePath;
        }

        public void Dispose()
        {
            _server.Stop();
            if (Directory.Exists(UploadFolder)) Directory.Delete(UploadFolder, true);
        }

        public static UserLogon Logon(string aUserName, string aPassword)
        {
            return new UserLogon() { UserName = aUserName, Password = aPassword };
        }

        public static UserLogon Admin
        {
            get { return Logon("admin", "admin123"); }
        }

        /// <summary>
        /// Starts an async call with a fresh AsyncUserState (Data = aData) and waits for its delegate.
        /// The call starts outside xunit's synchronization context, so the completion runs on the
        /// thread pool and not on a test worker that is waiting here.
        /// </summary>
        public static AsyncCompletedEventArgs Wait(Action<AsyncUserState> aStart, object aData = null)
        {
            AsyncCompletedEventArgs vArgs = null;
            ManualResetEvent vDone = new ManualResetEvent(false);
            AsyncUserState vState = new AsyncUserState() { Data = aData, Delegate = e => { vArgs = e; vDone.Set(); } };
            SynchronizationContext vContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try { aStart(vState); }
            finally { SynchronizationContext.SetSynchronizationContext(vContext); }
            Assert.True(vDone.WaitOne(30000), "The async call did not complete.");
            return vArgs;
        }
    }

    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
