/*
 * Defines the data classes of an offline cache that is written to and read back from XML.
 * OfflineCache is the top: it holds shared tables, item types, file-extension parameters, AFIS
 * types and a list of OfflineUser entries. Each OfflineUser in turn holds its own clients, agents,
 * countries, item types, tables, prerequisite groups and offline persons. Every property is a bare
 * get/set over a private field, so no class here validates, copies or links its data; keeping keys
 * consistent, such as a Prerequisite's PrerequisiteGroupKey matching its group's Key, is left to
 * the calling code. XmlRoot, XmlElement, XmlArray and XmlArrayItem fix the element names in the
 * XML, so changing them changes the stored format and older XML no longer matches.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// Extends UserLogon with one user's cached data. The client list, agent list, ePcvUser, AFIS
    /// token, meta input and environment start as null and stay null until a caller assigns them.
    /// The item type, table, group, prerequisite, person and country lists start as empty
    /// instances, so they can be iterated at once.
    /// </summary>
    [Serializable]
    public class OfflineUser : UserLogon
    {
        #region Private Fields

        /// <summary>
        /// Null by default, unlike the item type, table and country lists below, so any code
        /// reading OfflineClientList or OfflineAgentList must handle null until a list has been
        /// assigned.
        /// </summary>
        private ClientList _offlineClientList = null;
        private AgentList _offlineAgentList = null;
        /// <summary>
        /// All refresh flags start false, so a newly constructed user asks for no server check
        /// until some caller sets a flag.
        /// </summary>
        private bool _clientRefresh = false;
        private bool _agentRefresh = false;
        private bool _countryRefresh = false;
        /// <summary>
        /// Holds whatever bytes a caller assigns; no length or format is checked here.
        /// </summary>
        private byte[] _afisToken = null;
        private ePcvUser _epcvUser = null;
        /// <summary>
        /// These per-user item type and table lists are separate objects from the lists of the same
        /// names on OfflineCache; filling one never fills the other.
        /// </summary>
        private ItemTypeList _offlineItemTypeList = new ItemTypeList();
        private TableList _offlineTableList = new TableList();
        private ItemTypeGroupList _offlineItemTypeGroupList = new ItemTypeGroupList();
        private bool _itemTypeRefresh = false;
        private bool _itemTypeGroupRefresh = false;
        private bool _tablesRefresh = false;
        /// <summary>
        /// Plain int starting at 0; this class gives its values no names, so callers decide which
        /// numbers mean what.
        /// </summary>
        private int _searchStatus = 0;
        private bool _prerequisiteRefresh = false;
        private bool _metaInputRefresh = false;
        /// <summary>
        /// Starts at 50, matching the step of 50 records named in the RowCount summary.
        /// </summary>
        private int _rowCount = 50;
        private List<PrerequisiteGroupEx> _offlinePrerequisiteGroupList = new List<PrerequisiteGroupEx>();
        private MetaInput _offlineMetaInput = null;
        /// <summary>
        /// UserOptions starts as a new instance, while _smartEnvironment starts as null.
        /// </summary>
        private UserOptions _userOptions = new UserOptions();
        private SmartEnvironment _smartEnvironment = null;
        private List<OfflinePersonExt> _offlinePersonList = new List<OfflinePersonExt>();
        private CountryList _offlineCountryList = new CountryList();
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public OfflineUser()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets/sets the collection of ItemTypeGroups in the cached User.
        /// </summary>
        public ItemTypeGroupList OfflineItemTypeGroupList
        {
            get
            {
                return _offlineItemTypeGroupList;
            }
            set
            {
                _offlineItemTypeGroupList = value;
            }
        }

        /// <summary>
        /// Gets/sets the collection of Countries in the cached User.
        /// </summary>
        public CountryList OfflineCountryList
        {
            get
            {
                return _offlineCountryList;
            }
            set
            {
                _offlineCountryList = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the server needs to check for updated
        /// country data.
        /// </summary>
        public bool CountryRefresh
        {
            // Unlike ClientRefresh, AgentRefresh and the other flags marked XmlIgnore,
            // CountryRefresh is saved with the user, so a true value set before saving is still
            // true after loading.
            get
            {
                return _countryRefresh;
            }
            set
            {
                _countryRefresh = value;
            }
        }

        /// <summary>
        /// Null until assigned; MetaInputRefresh is the flag that goes with this data.
        /// </summary>
        public MetaInput OfflineMetaInput
        {
            get
            {
                return _offlineMetaInput;
            }
            set
            {
                _offlineMetaInput = value;
            }
        }
        /// <summary>
        /// Gets/sets the collection of Tables in the cached User.
        /// </summary>
        public TableList OfflineTableList
        {
            get
            {
                return _offlineTableList;
            }
            set
            {
                _offlineTableList = value;
            }
        }

        /// <summary>
        /// Gets/sets the collection of ItemTypes in the cached User.
        /// </summary>
        public ItemTypeList OfflineItemTypeList
        {
            get
            {
                return _offlineItemTypeList;
            }
            set
            {
                _offlineItemTypeList = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the server needs to check for updated
        /// table data.
        /// </summary>
        [XmlIgnore]
        public bool TablesRefresh
        {
            // Marked XmlIgnore, so it is skipped when saving and comes back false after loading.
            // It has the same name as OfflineCache.TablesRefresh but is a separate flag on each
            // user, and setting one never changes the other.
            get
            {
                return _tablesRefresh;
            }
            set
            {
                _tablesRefresh = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the server needs to check for updated
        /// item type data.
        /// </summary>
        [XmlIgnore]
        public bool ItemTypeRefresh
        {
            // Marked XmlIgnore like TablesRefresh, so it is always false after loading. It is
            // independent of OfflineCache.ItemTypeRefresh and of ItemTypeGroupRefresh; nothing
            // here sets one from another.
            get
            {
                return _itemTypeRefresh;
            }
            set
            {
                _itemTypeRefresh = value;
            }
        }

        /// <summary>
        /// Gets/sets the collection of Clients in the cached User.
        /// </summary>
        public ClientList OfflineClientList
        {
            // Returns the stored reference itself, so adding to or removing from the returned list
            // changes this user's cached clients directly.
            get
            {
                return _offlineClientList;
            }
            set
            {
                _offlineClientList = value;
            }
        }

        /// <summary>
        /// Gets/sets the collection of Agents in the cached User.
        /// </summary>
        public AgentList OfflineAgentList
        {
            get
            {
                return _offlineAgentList;
            }
            set
            {
                _offlineAgentList = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the server needs to check for updated
        /// client data.
        /// </summary>
        [XmlIgnore]
        public bool ClientRefresh
        {
            // Marked XmlIgnore, so its value is not saved; after loading it is false until a
            // caller sets it again.
            get
            {
                return _clientRefresh;
            }
            set
            {
                _clientRefresh = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the server needs to check for updated
        /// agent data.
        /// </summary>
        [XmlIgnore]
        public bool AgentRefresh
        {
            get
            {
                return _agentRefresh;
            }
            set
            {
                _agentRefresh = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the server needs to check for updated
        /// MetaInput data.
        /// </summary>
        [XmlIgnore]
        public bool MetaInputRefresh
        {
            get
            {
                return _metaInputRefresh;
            }
            set
            {
                _metaInputRefresh = value;
            }
        }

        /// <summary>
        /// Gets or sets the ePcvUser for the user.
        /// </summary>
        public ePcvUser EpcvUser
        {
            // Null until assigned; the getter returns the stored object, not a copy.
            get
            {
                return _epcvUser;
            }
            set
            {
                _epcvUser = value;
            }
        }

        /// <summary>
        /// Gets or sets the search status (continue or not)
        /// </summary>
        public int SearchStatus
        {
            get
            {
                return _searchStatus;
            }
            // Accepts any int; no range is enforced.
            set
            {
                _searchStatus = value;
            }
        }

        /// <summary>
        /// Gets/sets the row count which is used to display
        /// data in the Grid for cases when the user 
        /// Continues a search (same search + 50 records)
        /// </summary>
        public int RowCount
        {
            get
            {
                return _rowCount;
            }
            // The setter accepts any int, including zero or negative values; nothing here caps or
            // checks it.
            set
            {
                _rowCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the AfisToken for the user.
        /// </summary>
        public byte[] AfisToken
        {
            // The getter returns the stored array itself, so writing into the returned bytes
            // changes the token held here. XmlSerializer writes a byte array as base64 text.
            get
            {
                return _afisToken;
            }
            set
            {
                _afisToken = value;
            }
        }

        /// <summary>        
        /// Indicates whether or not the server needs to check for updated
        /// item type group data.
        /// </summary>
        [XmlIgnore]
        public bool ItemTypeGroupRefresh
        {
            // Marked XmlIgnore, so it is not saved. It goes with OfflineItemTypeGroupList and is
            // separate from ItemTypeRefresh.
            get
            {
                return _itemTypeGroupRefresh;
            }
            set
            {
                _itemTypeGroupRefresh = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the server needs to check for updated
        /// prerequisite data.
        /// </summary>
        public bool PrerequisiteRefresh
        {
            // Like CountryRefresh, this flag has no XmlIgnore, so it is written with the user and
            // restored on load.
            get
            {
                return _prerequisiteRefresh;
            }
            set
            {
                _prerequisiteRefresh = value;
            }
        }

        /// <summary>
        /// Gets/sets the collection of Prerequisites in the cached User.
        /// </summary>
        public List<PrerequisiteGroupEx> OfflinePrerequisiteGroupList
        {
            // Its elements are PrerequisiteGroupEx, so each group carries its own Prerequisite
            // list and client group keys. Assigning null replaces the empty list created at
            // construction, and later readers must then check for null.
            get
            {
                return _offlinePrerequisiteGroupList;
            }
            set
            {
                _offlinePrerequisiteGroupList = value;
            }
        }

        /// <summary>
        /// Gets/sets the user's UserOptions business object.
        /// </summary>
        public UserOptions UserOptions
        {
            // Starts as a new UserOptions instance; the setter also accepts null.
            get
            {
                return _userOptions;
            }
            set
            {
                _userOptions = value;
            }
        }

        /// <summary>
        /// Gets/sets the SmartEnvironment settings.
        /// </summary>
        public SmartEnvironment SmartEnvironment
        {
            // Null until assigned, unlike UserOptions, which starts as an instance.
            get
            {
                return _smartEnvironment;
            }
            set
            {
                _smartEnvironment = value;
            }
        }

        /// <summary>
        /// Gets/sets the collection of OfflinePersonExt in the cached User.
        /// </summary>
        public List<OfflinePersonExt> OfflinePersonList
        {
            // Each entry pairs one OfflinePerson with its offline item types. Duplicate Identifier
            // values are not prevented.
            get
            {
                return _offlinePersonList;
            }
            set
            {
                _offlinePersonList = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Root object of the offline cache. It holds data shared by all users (tables, item types,
    /// ExtParameter and AFIS types) plus the list of OfflineUser entries. Nothing in the class
    /// stops two entries in OfflineUserList from describing the same user.
    /// </summary>
    [Serializable]
    public class OfflineCache
    {
        #region Private Fields
        private ItemTypeList _offlineItemTypeList = new ItemTypeList();
        private TableList _offlineTableList = new TableList();
        private List<OfflineUser> _offlineUserList = new List<OfflineUser>();
        /// <summary>
        /// Starts as a new ExtParameter, whose own lists start empty and whose MaxFileSize starts
        /// at -1.
        /// </summary>
        private ExtParameter _extParameter = new ExtParameter();
        /// <summary>
        /// Three of the four refresh flags here are marked XmlIgnore and are dropped on save;
        /// _afisRefresh is the one that is written to the XML.
        /// </summary>
        private bool _parameterRefresh = false;
        private bool _tablesRefresh = false;
        private bool _itemTypeRefresh = false;
        private bool _afisRefresh = false;
        /// <summary>
        /// The single input AfisType starts null, while the output list starts empty; no code here
        /// ties the two together.
        /// </summary>
        private AfisType _afisInput = null;
        private List<AfisType> _afisTypeList = new List<AfisType>();
        #endregion

        #region Properties

        /// <summary>
        /// Gets/sets the collection of cached OfflineUsers.
        /// </summary>
        public List<OfflineUser> OfflineUserList
        {
            // Returns the live list, so adding a user through this getter changes the cache
            // directly.
            get
            {
                return _offlineUserList;
            }
            set
            {
                _offlineUserList = value;
            }
        }

        /// <summary>
        /// Gets/sets the ExtParameter collection of the cached Users.
        /// </summary>
        public ExtParameter ExtParameter
        {
            get
            {
                return _extParameter;
            }
            set
            {
                _extParameter = value;
            }
        }

        /// <summary>
        /// Gets/sets the collection of cached Tables.
        /// </summary>
        public TableList OfflineTableList
        {
            // Separate from each OfflineUser.OfflineTableList; the shared list and the per-user
            // lists are kept in step only by calling code.
            get
            {
                return _offlineTableList;
            }
            set
            {
                _offlineTableList = value;
            }
        }

        /// <summary>
        /// Gets/sets the collection of cached ItemTypes.
        /// </summary>
        public ItemTypeList OfflineItemTypeList
        {
            get
            {
                return _offlineItemTypeList;
            }
            set
            {
                _offlineItemTypeList = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the server needs to check for updated
        /// parameter data.
        /// </summary>
        [XmlIgnore]
        public bool ParameterRefresh
        {
            // Marked XmlIgnore, so it is false after every load.
            get
            {
                return _parameterRefresh;
            }
            set
            {
                _parameterRefresh = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the server needs to check for updated
        /// table data.
        /// </summary>
        [XmlIgnore]
        public bool TablesRefresh
        {
            get
            {
                return _tablesRefresh;
            }
            set
            {
                _tablesRefresh = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the server needs to check for updated
        /// item type data.
        /// </summary>
        [XmlIgnore]
        public bool ItemTypeRefresh
        {
            get
            {
                return _itemTypeRefresh;
            }
            set
            {
                _itemTypeRefresh = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the server needs to check for updated
        /// AFIS parameter data.
        /// </summary>
        public bool AfisRefresh
        {
            // Written to the XML with the rest of the cache, unlike ParameterRefresh,
            // TablesRefresh and ItemTypeRefresh, so a true value set before saving is still true
            // after loading.
            get { return _afisRefresh; }
            set { _afisRefresh = value; }
        }

        /// <summary>
        /// Gets/sets the input AfisType.
        /// </summary>
        public AfisType AfisTypeInput
        {
            // Null until assigned; the setter accepts null again later.
            get
            {
                return _afisInput;
            }
            set
            {
                _afisInput = value;
            }
        }

        /// <summary>
        /// Gets/sets the list of output AfisTypes.
        /// </summary>
        public List<AfisType> AfisTypeList
        {
            // The setter replaces the whole list, and null is accepted.
            get
            {
                return _afisTypeList;
            }
            set
            {
                _afisTypeList = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds one person's details. Every value, including the date of birth, is kept as a string,
    /// so no format is checked here. The six ReadOnly flags sit beside the fields they are named
    /// after, but no setter in this class reads them.
    /// </summary>
    public class OfflinePerson
    {
        #region Private Fields
        /// <summary>
        /// Each new instance gets a new GUID string in the default hyphenated form. When
        /// XmlSerializer loads a person, it first constructs one with a fresh GUID and then
        /// overwrites it through the setter with the saved value, so the identifier survives a save
        /// and load.
        /// </summary>
        private string _identifier = Guid.NewGuid().ToString();
        private string _surname = null;
        private string _firstnames = null;
        private string _idNumber = null;
        private string _knownAs = null;
        /// <summary>
        /// A string rather than a DateTime, so "1990-05-01", an empty string or any other text is
        /// stored unchanged.
        /// </summary>
        private string _dateOfBirth = null;
        private string _passport = null;
        /// <summary>
        /// RemoteGroup and RemoteKey are both plain strings that start as null; this class does not
        /// check that they are set together.
        /// </summary>
        private string _remoteGroup = null;
        private string _remoteKey = null;
        /// <summary>
        /// Starts false, so a new person allows no capture until a caller sets it.
        /// </summary>
        private bool _canCapture = false;
        private string _note = null;
        /// <summary>
        /// All six ReadOnly flags start false and are only stored here; any enforcement has to come
        /// from the code that edits the person.
        /// </summary>
        private bool _idNumberReadOnly = false;
        private bool _surnameReadOnly = false;
        private bool _firstnameReadOnly = false;
        private bool _knownAsReadOnly = false;
        private bool _dobReadOnly = false;
        private bool _passportReadOnly = false;
        #endregion

        #region Properties
        /// <summary>
        /// Guid used to identify offline persons in cache
        /// </summary>
        public string Identifier
        {
            // Accepts null or another person's value; nothing here keeps identifiers unique across
            // the cached person list.
            get { return _identifier; }
            set { _identifier = value; }
        }

        /// <summary>
        /// Gets/sets the Surname of the person
        /// </summary>
        public string Surname
        {
            get
            {
                return _surname;
            }
            set
            {
                _surname = value;
            }
        }

        /// <summary>
        /// Gets/sets the firstnames of the person
        /// </summary>
        public string FirstNames
        {
            get
            {
                return _firstnames;
            }
            set
            {
                _firstnames = value;
            }
        }

        /// <summary>
        /// Gets/sets the identity of the person
        /// </summary>
        public string IdNumber
        {
            get
            {
                return _idNumber;
            }
            // Stored as given, with no format check or trimming.
            set
            {
                _idNumber = value;
            }
        }

        /// <summary>
        /// Gets/sets the "known as" of the person 
        /// </summary>
        public string KnownAs
        {
            get
            {
                return _knownAs;
            }
            set
            {
                _knownAs = value;
            }
        }

        /// <summary>
        /// Gets/sets the DateOfBirth of the person
        /// </summary>
        public string DateOfBirth
        {
            get
            {
                return _dateOfBirth;
            }
            // Any text is accepted, including null or an empty string.
            set
            {
                _dateOfBirth = value;
            }
        }

        ///<summary>
        /// Gets/sets the passport number of the person
        /// </summary>
        public string Passport
        {
            get
            {
                return _passport;
            }
            set
            {
                _passport = value;
            }
        }

        /// <summary>
        /// Gets/sets the instance group of the person
        /// </summary>
        public string RemoteGroup
        {
            get
            {
                return _remoteGroup;
            }
            set
            {
                _remoteGroup = value;
            }
        }

        /// <summary>
        /// Gets/sets the instance key of the person
        /// </summary>
        public string RemoteKey
        {
            get
            {
                return _remoteKey;
            }
            set
            {
                _remoteKey = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the user can capture to this remote
        /// instance.
        /// </summary>
        public bool CanCapture
        {
            get
            {
                return _canCapture;
            }
            set
            {
                _canCapture = value;
            }
        }

        /// <summary>
        /// Gets/sets the note of the person.
        /// </summary>
        public string Note
        {
            get
            {
                return _note;
            }
            set
            {
                _note = value;
            }
        }

        /// <summary>
        /// Linked to IdNumber by name only; setting it true does not stop the IdNumber setter from
        /// changing the value.
        /// </summary>
        public bool IdNumberReadOnly
        {
            get
            {
                return _idNumberReadOnly;
            }
            set
            {
                _idNumberReadOnly = value;
            }
        }

        public bool SurnameReadOnly
        {
            get
            {
                return _surnameReadOnly;
            }
            set
            {
                _surnameReadOnly = value;
            }
        }

        public bool FirstnameReadOnly
        {
            get
            {
                return _firstnameReadOnly;
            }
            set
            {
                _firstnameReadOnly = value;
            }
        }

        public bool KnownAsReadOnly
        {
            get
            {
                return _knownAsReadOnly;
            }
            set
            {
                _knownAsReadOnly = value;
            }
        }

        public bool DobReadOnly
        {
            get
            {
                return _dobReadOnly;
            }
            set
            {
                _dobReadOnly = value;
            }
        }

        public bool PassportReadOnly
        {
            get
            {
                return _passportReadOnly;
            }
            set
            {
                _passportReadOnly = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// One attribute entry inside an attribute set of an OfflineItemType. The index, value, table
    /// key and code are each stored independently.
    /// </summary>
    public class OfflineAttribute
    {
        #region Private Fields
        /// <summary>
        /// Starts at -1 rather than 0, so an attribute whose index was never set can be told apart
        /// from one at index 0.
        /// </summary>
        private int _index = -1;
        private string _value = null;
        /// <summary>
        /// Null until set; nothing here looks the key up or checks it against any table.
        /// </summary>
        private string _tableKey = null;
        private string _code = null;
        #endregion

        #region Properties
        /// <summary>
        /// Gets/sets the offline Attribute Index.
        /// </summary>
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Gets/sets the offline Attribute Value.
        /// </summary>
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Gets/sets the offline Attribute TableKey.
        /// </summary>
        public string TableKey
        {
            get
            {
                return _tableKey;
            }
            set
            {
                _tableKey = value;
            }
        }

        /// <summary>
        /// Gets/sets the offline Attribute Code.
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Groups the attribute data of one item type under its code.
    /// </summary>
    public class OfflineItemType
    {
        #region Private Fields
        private string _code = null;
        /// <summary>
        /// Each inner list is one attribute set, so one item type can carry several sets. For
        /// example, two sets of three attributes give an outer list of 2 inner lists with 3 entries
        /// each.
        /// </summary>
        private List<List<OfflineAttribute>> _offlineAttributeList = new List<List<OfflineAttribute>>();
        #endregion

        #region Properties
        /// <summary>
        /// Gets/sets the offline person Item Type code.
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        /// <summary>
        /// Gets/sets the collection of offline attributes associated with an Item Type.
        /// </summary>
        [XmlArrayItem("AttributeSet")]
        [XmlArray("AttributeList")]
        public List<List<OfflineAttribute>> OfflineAttributeList
        {
            // The XmlArray and XmlArrayItem names apply to the outer list: it is written as an
            // AttributeList element with one AttributeSet element for each inner list.
            get
            {
                return _offlineAttributeList;
            }
            set
            {
                _offlineAttributeList = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Pairs one OfflinePerson with the item types recorded for that person; these are the entries
    /// of OfflineUser.OfflinePersonList.
    /// </summary>
    public class OfflinePersonExt
    {
        #region Private Fields
        /// <summary>
        /// Starts with a new OfflinePerson, which draws its own GUID, so each new OfflinePersonExt
        /// already carries an Identifier.
        /// </summary>
        private OfflinePerson _person = new OfflinePerson();
        private List<OfflineItemType> _itemTypeList = new List<OfflineItemType>();
        #endregion

        #region Properties
        /// <summary>
        /// Gets/sets the offline person business object.
        /// </summary>
        public OfflinePerson Person
        {
            get
            {
                return _person;
            }
            set
            {
                _person = value;
            }
        }

        /// <summary>
        /// Gets/sets the offline person Item Type business objects.
        /// </summary>
        [XmlArray("OfflineItemTypeList")]
        [XmlArrayItem("OfflineItemType")]
        public List<OfflineItemType> ItemTypeList
        {
            // Written as an OfflineItemTypeList element with one OfflineItemType child per entry.
            get
            {
                return _itemTypeList;
            }
            set
            {
                _itemTypeList = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Wraps one extension string so that ExtParameter.FileExtensionList is written as separate
    /// FileExtension elements.
    /// </summary>
    public class FileExtension
    {
        #region Private Fields
        private string _extension = null;
        #endregion

        #region Properties
        public string Extension
        {
            // Stored as given; nothing checks for a leading dot, case or an empty value.
            get
            {
                return _extension;
            }
            set
            {
                _extension = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// One text entry that points to its parameter through ParameterKey.
    /// </summary>
    public class ParameterText
    {
        #region Private Fields

        /// <summary>
        /// Both keys start at -1, and Code and Text start at null, until a caller sets them.
        /// </summary>
        private int _parameterKey = -1;
        private int _key = -1;
        private string _code = null;
        private string _text = null;
        #endregion

        #region Properties

        public int ParameterKey
        {
            get
            {
                return _parameterKey;
            }
            set
            {
                _parameterKey = value;
            }
        }

        public int Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds parameters shared through OfflineCache.ExtParameter: a list of file extensions, a
    /// maximum file size and a list of parameter texts.
    /// </summary>
    public class ExtParameter
    {
        #region Private Fields
        private List<FileExtension> _fileExtensionList = new List<FileExtension>();
        /// <summary>
        /// Starts at -1 until assigned; this class attaches no unit to the value and never compares
        /// anything against it.
        /// </summary>
        private int _maxFileSize = -1;
        private List<ParameterText> _parameterTextList = new List<ParameterText>();
        #endregion

        #region Properties
        /// <summary>
        /// Written as a FileExtensionList element with one FileExtension child per entry.
        /// </summary>
        [XmlArray("FileExtensionList")]
        [XmlArrayItem("FileExtension")]
        public List<FileExtension> FileExtensionList
        {
            get
            {
                return _fileExtensionList;
            }
            set
            {
                _fileExtensionList = value;
            }
        }
        
        public int MaxFileSize
        {
            get
            {
                return _maxFileSize;
            }
            set
            {
                _maxFileSize = value;
            }
        }

        /// <summary>
        /// Written as a ParameterTextList element with one ParameterText child per entry.
        /// </summary>
        [XmlArray("ParameterTextList")]
        [XmlArrayItem("ParameterText")]
        public List<ParameterText> ParameterTextList
        {
            get
            {
                return _parameterTextList;
            }
            set
            {
                _parameterTextList = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Links a client key, agent key and branch key to a PositionRule.
    /// </summary>
    public class Position
    {
        #region Private Fields
        private int _clientKey = -1;
        private int _agentKey = -1;
        private int _branchKey = -1;
        /// <summary>
        /// The keys start at -1 and the rule starts at PositionRule.Inactive, so a new Position
        /// keeps that rule until a caller changes Rule.
        /// </summary>
        private PositionRule _rule = PositionRule.Inactive;
        #endregion

        #region Properties
        public int ClientKey
        {
            get
            {
                return _clientKey;
            }
            set
            {
                _clientKey = value;
            }
        }
        public int AgentKey
        {
            get
            {
                return _agentKey;
            }
            set
            {
                _agentKey = value;
            }
        }
        public int BranchKey
        {
            get
            {
                return _branchKey;
            }
            set
            {
                _branchKey = value;
            }
        }
        public PositionRule Rule
        {
            get
            {
                return _rule;
            }
            set
            {
                _rule = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// A List of PrepaidPool that adds no members; its only role is the XmlRoot, which makes the
    /// list itself serialize under a PrepaidPoolList root element.
    /// </summary>
    [XmlRoot("PrepaidPoolList")]
    public class PrepaidPoolList : List<PrepaidPool>
    {
    }

    /// <summary>
    /// Describes one prerequisite group of a client. The XmlElement names match the property names,
    /// so they pin the current XML element names even if a property is renamed.
    /// </summary>
    [XmlRoot("PrerequisiteGroup")]
    public class PrerequisiteGroup
    {
        #region Private Fields
        private int _clientKey = -1;
        private int _key = -1;
        private string _description = null;
        private string _summary = null;
        /// <summary>
        /// AttachmentRequired and HasAttachments are independent flags; setting one never changes
        /// the other.
        /// </summary>
        private bool _attachmentRequired = false;
        private bool _hasAttachments = false;
        /// <summary>
        /// Starts false, so a new group is not shown outside a formal grouping until a caller sets
        /// it.
        /// </summary>
        private bool _showOutsideGroup = false;
        #endregion

        #region Properties

        [XmlElement("ClientKey")]
        public int ClientKey
        {
            get
            {
                return _clientKey;
            }
            set
            {
                _clientKey = value;
            }
        }

        [XmlElement("Key")]
        public int Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        [XmlElement("Description")]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        [XmlElement("Summary")]
        public string Summary
        {
            get
            {
                return _summary;
            }
            set
            {
                _summary = value;
            }
        }

        [XmlElement("AttachmentRequired")]
        public bool AttachmentRequired
        {
            get
            {
                return _attachmentRequired;
            }
            set
            {
                _attachmentRequired = value;
            }
        }

        /// <summary>
        /// Display the prerequisite group outside any formal grouping
        /// </summary>
        [XmlElement("ShowOutsideGroup")]
        public bool ShowOutsideGroup
        {
            get
            {
                return _showOutsideGroup;
            }
            set
            {
                _showOutsideGroup = value;
            }
        }

        /// <summary>
        /// Has no XmlElement attribute but is still written, under its own property name, because
        /// it is a public read/write property.
        /// </summary>
        public bool HasAttachments
        {
            get
            {
                return _hasAttachments;
            }
            set
            {
                _hasAttachments = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// One prerequisite item. It points to its group through PrerequisiteGroupKey and to its client
    /// through ClientKey; nothing here checks that these keys match an existing PrerequisiteGroup.
    /// </summary>
    [XmlRoot("Prerequisite")]
    public class Prerequisite
    {
        #region Private Fields
        private int _clientKey = -1;
        private int _prerequisiteGroupKey = -1;
        /// <summary>
        /// All three keys start at -1 until assigned.
        /// </summary>
        private int _key = -1;
        private string _text = null;
        private string _prompt = null;
        private bool _completed = false;
        #endregion

        #region Properties

        [XmlElement("ClientKey")]
        public int ClientKey
        {
            get
            {
                return _clientKey;
            }
            set
            {
                _clientKey = value;
            }
        }

        [XmlElement("PrerequisiteGroupKey")]
        public int PrerequisiteGroupKey
        {
            get
            {
                return _prerequisiteGroupKey;
            }
            set
            {
                _prerequisiteGroupKey = value;
            }
        }

        [XmlElement("Key")]
        public int Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        [XmlElement("Text")]
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        [XmlElement("Prompt")]
        public string Prompt
        {
            get
            {
                return _prompt;
            }
            set
            {
                _prompt = value;
            }
        }

        /// <summary>
        /// Not marked with XmlElement, but still written under the name Completed. It starts false
        /// for every new instance.
        /// </summary>
        public bool Completed
        {
            get
            {
                return _completed;
            }
            set
            {
                _completed = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Adds the group's prerequisites and client group keys to PrerequisiteGroup. It keeps the base
    /// XmlRoot name, so a saved PrerequisiteGroupEx and a saved PrerequisiteGroup both have a
    /// PrerequisiteGroup root element.
    /// </summary>
    [XmlRoot("PrerequisiteGroup")]
    public class PrerequisiteGroupEx : PrerequisiteGroup
    {
        #region Private Fields
        /// <summary>
        /// Each Prerequisite here repeats its group key in PrerequisiteGroupKey; adding one to this
        /// list does not set that key.
        /// </summary>
        private List<Prerequisite> _prerequisiteList = new List<Prerequisite>();
        private List<int> _clientGroupKeyList = new List<int>();
        /// <summary>
        /// A nullable int, so "not set" is null here, whereas ClientKey uses -1.
        /// </summary>
        private int? _groupClientKey = null;
        #endregion

        #region Properties
        /// <summary>
        /// Written as a PrerequisiteList element with one Prerequisite child per entry.
        /// </summary>
        [XmlArray("PrerequisiteList")]
        [XmlArrayItem("Prerequisite")]
        public List<Prerequisite> PrerequisiteList
        {
            get
            {
                return _prerequisiteList;
            }
            set
            {
                _prerequisiteList = value;
            }
        }

        /// <summary>
        /// Written as a ClientGroupList element with one GroupKey child per int. Duplicate keys are
        /// kept as given.
        /// </summary>
        [XmlArray("ClientGroupList")]
        [XmlArrayItem("GroupKey")]
        public List<int> ClientGroupKeyList
        {
            get
            {
                return _clientGroupKeyList;
            }
            set
            {
                _clientGroupKeyList = value;
            }
        }

        /// <summary>
        /// The getter returns null until a value is assigned, so callers must test HasValue before
        /// reading Value.
        /// </summary>
        public int? GroupClientKey
        {
            get
            {
                return _groupClientKey;
            }
            set
            {
                _groupClientKey = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// A List of PrerequisiteGroupEx that adds no members; its XmlRoot names the root element
    /// PrerequisiteGroupList.
    /// </summary>
    [XmlRoot("PrerequisiteGroupList")]
    public class PrerequisiteGroupExList : List<PrerequisiteGroupEx>
    {
    }

    /// <summary>
    /// Ties a list of document strings to one prerequisite within its group and client. What each
    /// string holds is not defined here.
    /// </summary>
    public class PrerequisiteImage
    {
        #region Private Fields
        /// <summary>
        /// The three keys start at -1, and Documents starts as an empty list.
        /// </summary>
        private int _clientKey = -1;
        private int _prerequisiteKey = -1;
        private int _prerequisiteGroupKey = -1;
        private List<string> _documents = new List<string>();
        #endregion

        #region Properties
        public int ClientKey
        {
            get
            {
                return _clientKey;
            }
            set
            {
                _clientKey = value;
            }
        }

        public int PrerequisiteKey
        {
            get
            {
                return _prerequisiteKey;
            }
            set
            {
                _prerequisiteKey = value;
            }
        }

        public int PrerequisiteGroupKey
        {
            get
            {
                return _prerequisiteGroupKey;
            }
            set
            {
                _prerequisiteGroupKey = value;
            }
        }

        /// <summary>
        /// Returns the live list, so callers add documents to it directly; the setter also accepts
        /// null.
        /// </summary>
        public List<string> Documents
        {
            get
            {
                return _documents;
            }
            set
            {
                _documents = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// A List of PrerequisiteImage that adds no members. It has no XmlRoot, unlike PrepaidPoolList
    /// and PrerequisiteGroupExList, so XmlSerializer chooses its default root element name.
    /// </summary>
    public class PrerequisiteImageList : List<PrerequisiteImage>
    {
    }
}
