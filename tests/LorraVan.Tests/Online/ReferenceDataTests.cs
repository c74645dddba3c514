/*
 * Exercises the reference-data method classes against the shared test server: countries, similar
 * names, item types and groups, tables, meta input, prerequisites, prepaid pools, notifications
 * and AFIS mappings. Each test reads a list with the admin logon and checks the server's fixed
 * data, often comparing the sync form with the async one. The notification test posts an entry and
 * checks that it is visible to the admin but not to the agent logon.
 */
using System;
using System.Linq;
using LorraVan.Business;
using Xunit;

namespace LorraVan.Tests.Online
{
    [Collection("Server")]
    public class ReferenceDataTests
    {
        /// <summary>
        /// The field is set for each test instance from the shared admin logon.
        /// </summary>
        private readonly UserLogon _admin = ServerFixture.Admin;

        [Fact]
        public void Countries()
        {
            CountryMethods vMethods = new CountryMethods();
            // Country codes come back in the server's order, not sorted.
            Assert.Equal(new[] { "ZA", "NA", "BW" }, vMethods.GetCountryList(_admin).Select(x => x.Code));

            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => vMethods.GetCountryListAsync(_admin, s));
            Assert.Equal("South Africa", ((CountryList)vArgs.Result)[0].Name);
        }

        [Fact]
        public void FindSimilarGivesNamesThatSoundAlike()
        {
            // The FindSimilarArg given to Wait carries the name "Smith" to the lookup.
            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => new DictionaryMethods().FindSimilarAsync(_admin, s), new FindSimilarArg() { Name = "Smith" });

            Assert.Equal(new[] { "Smith", "Smyth", "Smit" }, ((FindSimilarResult)vArgs.Result).Names);
        }

        [Fact]
        public void ItemTypesComeFromTheServer()
        {
            ItemTypeMethods vMethods = new ItemTypeMethods();
            ItemTypeList vTypes = vMethods.GetItemTypeList(_admin);
            Assert.Equal(new[] { "CRIM", "CRED", "EDU" }, vTypes.Select(x => x.Code));
            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => vMethods.GetItemTypeListAsync(_admin, s));
            // The async list must give the same codes in the same order as the sync one.
            Assert.Equal(vTypes.Select(x => x.Code), ((ItemTypeList)vArgs.Result).Select(x => x.Code));
        }

        [Fact]
        public void ItemTypeGroupsAreSummarized()
        {
            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => new ItemTypeMethods().GetItemTypeGroupsAsync(_admin, s));

            ItemTypeGroup vGroup = Assert.Single((ItemTypeGroupList)vArgs.Result);
            Assert.False(vGroup.UserGroup);
            GroupSummary vEdu = vGroup.GroupSummaryList.Single(x => x.ItemCode == "EDU");
            Assert.Equal(0, vEdu.MinCount);
            Assert.Equal(2, vEdu.MaxCount);
            // EDU allows between 0 and 2 items, and CRIM requires at least one.
            Assert.Equal(1, vGroup.GroupSummaryList.Single(x => x.ItemCode == "CRIM").MinCount);
        }

        [Fact]
        public void Tables()
        {
            ItemTypeMethods vMethods = new ItemTypeMethods();
            Assert.Equal(new[] { "Gender", "Marital status" }, vMethods.GetTableList(_admin).Select(x => x.Name));

            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => vMethods.GetTablesAsyncAsync(_admin, s));
            // The second table returned has key 2.
            Assert.Equal(2, ((TableList)vArgs.Result)[1].Key);
        }

        [Fact]
        public void MetaInputOfAKey()
        {
            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => new MetaInputMethods().GetMetaInputAsync(_admin, s, 1));

            MetaInput vMetaInput = (MetaInput)vArgs.Result;
            Assert.Equal(1, vMetaInput.MINKey);
            // Meta input key 1 holds one input group with two lines.
            Assert.Equal(2, Assert.Single(vMetaInput.InputGroupList).InputLineList.Count);
        }

        [Fact]
        public void PrerequisiteGroups()
        {
            PrerequisiteMethods vMethods = new PrerequisiteMethods();
            PrerequisiteGroupEx vGroup = Assert.Single(vMethods.GetPrerequisiteGroupList(_admin));
            Assert.Equal("Consent", vGroup.Description);
            Assert.Equal("Signed consent form", Assert.Single(vGroup.PrerequisiteList).Text);

            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => vMethods.GetPrerequisiteGroupListAsync(_admin, s));
            Assert.Equal(1, Assert.Single((PrerequisiteGroupExList)vArgs.Result).Key);
        }

        [Fact]
        public void PrepaidPoolTotals()
        {
            PrepaidPoolList vPools = new PrepaidMethods().GetItemPrepaidPoolTotals(_admin);

            Assert.Equal(25, vPools.Single(x => x.ItemTypeCode == "CRIM").Total);
            // Two pools come back, and the CRIM pool totals 25.
            Assert.Equal(2, vPools.Count);
        }

        [Fact]
        public void PostedNotificationIsReadBack()
        {
            NotificationMethods vMethods = new NotificationMethods();
            Assert.Contains(vMethods.GetNotifications(_admin), x => x.NotificationHeader == "Maintenance");

            ExtNotification vPosted = vMethods.PutNotification(_admin, new ExtNotification() { AgentKey = 10, NotificationHeader = "Hello", EffectiveDate = new DateTime(2024, 5, 1) });
            // The server assigns a positive key to the posted notification.
            Assert.True(vPosted.NotificationKey > 0);

            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => vMethods.GetNotificationsAsync(_admin, s));
            Assert.Contains((NotificationList)vArgs.Result, x => x.NotificationKey == vPosted.NotificationKey && x.NotificationHeader == "Hello");
            // The notification was posted for agent 10, so the agent logon must not see it.
            Assert.DoesNotContain(vMethods.GetNotifications(ServerFixture.Logon("agent", "agent123")), x => x.NotificationKey == vPosted.NotificationKey);
        }

        [Fact]
        public void AfisMappingAndInput()
        {
            AfisTypeMethods vMethods = new AfisTypeMethods();
            Assert.NotNull(vMethods.GetAfisMapping(0, _admin).Attributes.ByProperty("Gender"));
            // For AFIS type 1, the IdentifierType value "Passport" maps to code "2".
            Assert.Equal("2", new RequestData().GetAfisType(_admin, 1).Attributes.ByProperty("IdentifierType").AttributeValueList.ByValue("Passport").Code);

            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => vMethods.GetAfisMappingAsync(1, _admin, s));
            Assert.NotNull(((AfisType)vArgs.Result).Attributes.ByProperty("IdentifierType"));

            // The input table maps the Finger value "Right thumb" to code "1".
            Assert.Equal("1", vMethods.GetAfisInput(_admin).Attributes.ByProperty("Finger").AttributeValueList.ByValue("Right thumb").Code);
            vArgs = ServerFixture.Wait(s => vMethods.GetAfisInputAsync(_admin, s));
            // The first attribute of the async input table has two values.
            Assert.Equal(2, ((AfisType)vArgs.Result).Attributes[0].AttributeValueList.Count);
        }
    }
}
