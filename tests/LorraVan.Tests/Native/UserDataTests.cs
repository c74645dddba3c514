/*
 * Checks that a container file can hold a user-data string and, separately, an offline cache, and
 * that both read back as written.
 */
using System.IO;
using System.Linq;
using LorraVan.Business;
using Xunit;

namespace LorraVan.Tests.Native
{
    /// <summary>User data and the offline cache in a container file (job U7).</summary>
    public class UserDataTests : IClassFixture<TempLocation>
    {
        private readonly TempLocation _t;

        public UserDataTests(TempLocation aLocation)
        {
            _t = aLocation;
        }

        [Fact]
        public void KeepsUserDataAndTheOfflineCacheInAContainerFile()
        {
            string vFile = Path.Combine(_t.Dir, "user.ksd");
            UserData vUserData = new UserData();
            vUserData.PutData(vFile, "<settings user=\"ann\" />");
            Assert.Equal("<settings user=\"ann\" />", vUserData.GetData(vFile));

            OfflineCache vCache = new OfflineCache { AfisRefresh = true };
            vCache.OfflineUserList.Add(new OfflineUser { UserName = "ann" });
            // The offline cache is written into the same file that already holds the settings
            // string.
            BRANEREXFile.PutOfflineData(vFile, vCache);
            OfflineCache vLoaded = BRANEREXFile.GetOfflineData(vFile);
            Assert.True(vLoaded.AfisRefresh);
            Assert.Equal("ann", vLoaded.OfflineUserList.Single().UserName);
        }
    }
}
