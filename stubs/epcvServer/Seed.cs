/*
 * The data the epcvServer stand-in starts from (seed.xml beside it), held in the library's own
 * classes. The server changes it in memory while it runs (passwords, agents); the file is not
 * written back.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using LorraVan.Business;

namespace LorraVan.Stubs
{
    [XmlRoot("Seed")]
    public class Seed
    {
        [XmlArray("Users"), XmlArrayItem("User")]
        public List<SeedUser> Users = new List<SeedUser>();
        [XmlArray("Clients"), XmlArrayItem("Client")]
        public ClientList Clients = new ClientList();
        [XmlArray("Agents"), XmlArrayItem("Agent")]
        public AgentList Agents = new AgentList();
        [XmlArray("Countries"), XmlArrayItem("Country")]
        public CountryList Countries = new CountryList();
        [XmlArray("ItemTypes"), XmlArrayItem("ItemType")]
        public ItemTypeList ItemTypes = new ItemTypeList();
        [XmlArray("ItemTypeGroups"), XmlArrayItem("ItemTypeGroup")]
        public ItemTypeGroupList ItemTypeGroups = new ItemTypeGroupList();
        [XmlArray("Tables"), XmlArrayItem("Table")]
        public TableList Tables = new TableList();
        public ExtParameter Parameter = new ExtParameter();
        [XmlArray("AfisMappings"), XmlArrayItem("AfisMapping")]
        public List<SeedAfisMapping> AfisMappings = new List<SeedAfisMapping>();
        public AfisType AfisInput = new AfisType();
        [XmlArray("MetaInputs"), XmlArrayItem("MetaInput")]
        public List<MetaInput> MetaInputs = new List<MetaInput>();
        [XmlArray("Prerequisites"), XmlArrayItem("PrerequisiteGroup")]
        public PrerequisiteGroupExList Prerequisites = new PrerequisiteGroupExList();
        [XmlArray("PrepaidPools"), XmlArrayItem("PrepaidPool")]
        public PrepaidPoolList PrepaidPools = new PrepaidPoolList();
        [XmlArray("Notifications"), XmlArrayItem("Notification")]
        public NotificationList Notifications = new NotificationList();
        [XmlArray("AddInfos"), XmlArrayItem("AddInfo")]
        public AddInfoReportList AddInfos = new AddInfoReportList();
        /// <summary>The names FindSimilar looks through.</summary>
        [XmlArray("Names"), XmlArrayItem("Name")]
        public List<string> Names = new List<string>();
        /// <summary>Given back as the XslUrl argument of the client and request properties.</summary>
        public string XslUrl;
    }

    /// <summary>A user who can log on: name, password and what branerexLogin answers.</summary>
    public class SeedUser
    {
        public string UserName;
        public string Password;
        public ePcvUser Profile = new ePcvUser();
    }

    /// <summary>The AFIS mapping of one meta input key; no key is the mapping asked for without one.</summary>
    public class SeedAfisMapping
    {
        public int? MINKey;
        public AfisType AfisType = new AfisType();
    }
}
