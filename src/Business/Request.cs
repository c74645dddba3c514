/*
 * Holds a request as XML-mapped state only: private fields with defaults, exposed through get/set
 * properties, with no validation or logic. Person details and the remote references are strings,
 * left null and so left out of the XML until set. Dates and the finger-print host keys are
 * nullable, and the child collections start as empty lists. FileSize alone is kept out of the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// A background-check request: the person, the items asked for and the prerequisites. It is
    /// stored as the XML of a container file's request section (FileRequest adds the file names)
    /// and returned by the request service. The element names are those RequestXml sends, so the
    /// service's copy reads back into this class. Keys start at -1, which marks a key not given.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Request")]
    public class Request
    {
        #region Private Members
        /// <summary>
        /// The int keys default to -1; as non-nullable ints they are always written, so a key that
        /// was never set still appears in the XML as -1.
        /// </summary>
        private int _requestKey = -1;
        private int _clientKey = -1;
        private int _agentClient = -1;
        private int _agentKey = -1;
        /// <summary>
        /// Order number, reason and note are free text; null leaves the element out of the XML
        /// rather than writing it empty.
        /// </summary>
        private string _orderNumber = null;
        private string _requestReason = null;
        private string _note = null;
        private string _firstNames = null;
        private string _surname = null;
        private string _maidenName = null;
        private string _knownAs = null;
        /// <summary>
        /// Identity numbers are kept as text, so leading zeros and letters survive; nothing here
        /// checks their format.
        /// </summary>
        private string _idNumber = null;
        private string _otherId = null;
        private string _passport = null;
        /// <summary>
        /// Nullable, so a request can carry no date of birth instead of DateTime.MinValue.
        /// </summary>
        private DateTime? _dateOfBirth = null;
        private string _personCell = null;
        private string _personEmail = null;
        private string _alternateEmail = null;
        private string _source = null;
        private string _sourceVersion = null;
        private string _remoteClient = null;
        private string _remoteAgent = null;
        private string _remotePerson = null;
        private string _remoteRequest = null;
        private DateTime? _remoteCaptureDate = null;
        private DateTime? _remoteSendDate = null;
        private string _remoteGroup = null;
        private int _groupKey = -1;
        private int _clientGroupKey = -1;
        /// <summary>
        /// These two keys use null rather than the -1 sentinel of the other keys.
        /// </summary>
        private int? _fingerPrintHostClientKey = null;
        private int? _fingerPrintHostKey = null;
        private string _identifier = null;
        private bool _hasDocuments = false;
        private bool _hasFingerPrints = false;
        private bool _fingerPrintsViewable = false;
        /// <summary>
        /// Stays 0 after the request is read from XML, because the serializer ignores the property;
        /// it has to be set separately.
        /// </summary>
        private long _fileSize = 0;
        /// <summary>
        /// The collections start empty, not null, so a new request can take items, custom fields
        /// and prerequisites at once; the setters can replace them with null.
        /// </summary>
        private List<Item> _items = new List<Item>();
        private List<RequestCustomField> _customFieldList = new List<RequestCustomField>();
        private List<PrerequisiteGroupEx> _prerequisiteGroupList = new List<PrerequisiteGroupEx>();
        private PrerequisiteImageList _prerequisiteImageList = new PrerequisiteImageList();
        #endregion

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; fields keep the defaults
        /// above for any element absent from the XML.
        /// </summary>
        public Request()
        {
        }

        #region Public Properties

        [XmlElementAttribute("RequestKey")]
        public int RequestKey
        {
            get { return _requestKey; }
            set { _requestKey = value; }
        }

        [XmlElementAttribute("ClientKey")]
        public int ClientKey
        {
            get { return _clientKey; }
            set { _clientKey = value; }
        }

        [XmlElementAttribute("AgentClient")]
        public int AgentClient
        {
            get { return _agentClient; }
            set { _agentClient = value; }
        }

        [XmlElementAttribute("AgentKey")]
        public int AgentKey
        {
            get { return _agentKey; }
            set { _agentKey = value; }
        }

        [XmlElementAttribute("OrderNumber")]
        public string OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }

        [XmlElementAttribute("RequestReason")]
        public string RequestReason
        {
            get { return _requestReason; }
            set { _requestReason = value; }
        }

        [XmlElementAttribute("Note")]
        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }

        [XmlElementAttribute("FirstNames")]
        public string FirstNames
        {
            get { return _firstNames; }
            set { _firstNames = value; }
        }

        [XmlElementAttribute("Surname")]
        public string Surname
        {
            get { return _surname; }
            set { _surname = value; }
        }

        [XmlElementAttribute("MaidenName")]
        public string MaidenName
        {
            get { return _maidenName; }
            set { _maidenName = value; }
        }

        [XmlElementAttribute("KnownAs")]
        public string KnownAs
        {
            get { return _knownAs; }
            set { _knownAs = value; }
        }

        [XmlElementAttribute("IdNumber")]
        public string IdNumber
        {
            get { return _idNumber; }
            set { _idNumber = value; }
        }

        [XmlElementAttribute("OtherId")]
        public string OtherId
        {
            get { return _otherId; }
            set { _otherId = value; }
        }

        [XmlElementAttribute("Passport")]
        public string Passport
        {
            get { return _passport; }
            set { _passport = value; }
        }

        /// <summary>
        /// Written in the serializer's xs:dateTime form, including the time part.
        /// </summary>
        [XmlElementAttribute("DateOfBirth")]
        public DateTime? DateOfBirth
        {
            get { return _dateOfBirth; }
            set { _dateOfBirth = value; }
        }

        /// <summary>
        /// The element is ContactNumber, not PersonCell, so XML written or read by other code must
        /// use ContactNumber for this value.
        /// </summary>
        [XmlElementAttribute("ContactNumber")]
        public string PersonCell
        {
            get { return _personCell; }
            set { _personCell = value; }
        }

        [XmlElementAttribute("PersonEmail")]
        public string PersonEmail
        {
            get { return _personEmail; }
            set { _personEmail = value; }
        }

        [XmlElementAttribute("AlternateEmail")]
        public string AlternateEmail
        {
            get { return _alternateEmail; }
            set { _alternateEmail = value; }
        }

        /// <summary>
        /// Source and SourceVersion are free text with no default; null leaves both elements out.
        /// </summary>
        [XmlElementAttribute("Source")]
        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        [XmlElementAttribute("SourceVersion")]
        public string SourceVersion
        {
            get { return _sourceVersion; }
            set { _sourceVersion = value; }
        }

        /// <summary>
        /// The Remote fields are kept as text and dates exactly as given; nothing here checks them
        /// or links them to the int keys.
        /// </summary>
        [XmlElementAttribute("RemoteClient")]
        public string RemoteClient
        {
            get { return _remoteClient; }
            set { _remoteClient = value; }
        }

        [XmlElementAttribute("RemoteAgent")]
        public string RemoteAgent
        {
            get { return _remoteAgent; }
            set { _remoteAgent = value; }
        }

        [XmlElementAttribute("RemotePerson")]
        public string RemotePerson
        {
            get { return _remotePerson; }
            set { _remotePerson = value; }
        }

        [XmlElementAttribute("RemoteRequest")]
        public string RemoteRequest
        {
            get { return _remoteRequest; }
            set { _remoteRequest = value; }
        }

        /// <summary>
        /// Nullable like DateOfBirth, so capture and send dates can stay unset.
        /// </summary>
        [XmlElementAttribute("RemoteCaptureDate")]
        public DateTime? RemoteCaptureDate
        {
            get { return _remoteCaptureDate; }
            set { _remoteCaptureDate = value; }
        }

        [XmlElementAttribute("RemoteSendDate")]
        public DateTime? RemoteSendDate
        {
            get { return _remoteSendDate; }
            set { _remoteSendDate = value; }
        }

        /// <summary>
        /// RemoteGroup is text, while GroupKey and ClientGroupKey below are int keys with the -1
        /// default; setting one does not change the others.
        /// </summary>
        [XmlElementAttribute("RemoteGroup")]
        public string RemoteGroup
        {
            get { return _remoteGroup; }
            set { _remoteGroup = value; }
        }

        [XmlElementAttribute("GroupKey")]
        public int GroupKey
        {
            get { return _groupKey; }
            set { _groupKey = value; }
        }

        [XmlElementAttribute("ClientGroupKey")]
        public int ClientGroupKey
        {
            get { return _clientGroupKey; }
            set { _clientGroupKey = value; }
        }

        [XmlElementAttribute("FingerPrintHostClientKey")]
        public int? FingerPrintHostClientKey
        {
            get { return _fingerPrintHostClientKey; }
            set { _fingerPrintHostClientKey = value; }
        }

        [XmlElementAttribute("FingerPrintHostKey")]
        public int? FingerPrintHostKey
        {
            get { return _fingerPrintHostKey; }
            set { _fingerPrintHostKey = value; }
        }

        /// <summary>
        /// Identifier is free text with no default and no link to RequestKey.
        /// </summary>
        [XmlElementAttribute("Identifier")]
        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }

        /// <summary>
        /// Three independent flags, all false by default; nothing here sets them from the items,
        /// documents or images the request holds.
        /// </summary>
        [XmlElementAttribute("HasDocuments")]
        public bool HasDocuments
        {
            get { return _hasDocuments; }
            set { _hasDocuments = value; }
        }

        [XmlElementAttribute("HasFingerPrints")]
        public bool HasFingerPrints
        {
            get { return _hasFingerPrints; }
            set { _hasFingerPrints = value; }
        }

        [XmlElementAttribute("FingerPrintsViewable")]
        public bool FingerPrintsViewable
        {
            get { return _fingerPrintsViewable; }
            set { _fingerPrintsViewable = value; }
        }

        /// <summary>
        /// Size in bytes of the request's file, worked out from the file and never written.
        /// </summary>
        [XmlIgnore]
        public long FileSize
        {
            // Plain backing field; a value set here is lost on any XML round trip.
            get { return _fileSize; }
            set { _fileSize = value; }
        }

        /// <summary>
        /// Written as an ItemList element holding one Item element per item, in list order, and
        /// read back in the same order. RequestMethods searches this list front to back, so the
        /// first matching item wins.
        /// </summary>
        [XmlArray("ItemList")]
        [XmlArrayItem("Item")]
        public List<Item> Items
        {
            // Returns the live list, so callers add items to it directly.
            get { return _items; }
            set { _items = value; }
        }

        /// <summary>
        /// Written as CustomFields with CustomField children; RequestCustomField has no properties,
        /// so each entry is an empty element.
        /// </summary>
        [XmlArray("CustomFields")]
        [XmlArrayItem("CustomField")]
        public List<RequestCustomField> CustomFieldList
        {
            get { return _customFieldList; }
            set { _customFieldList = value; }
        }

        /// <summary>
        /// Each group is written as a PrerequisiteGroupEx element inside PrerequisiteGroupList.
        /// </summary>
        [XmlArray("PrerequisiteGroupList")]
        [XmlArrayItem("PrerequisiteGroupEx")]
        public List<PrerequisiteGroupEx> PrerequisiteGroupList
        {
            get { return _prerequisiteGroupList; }
            set { _prerequisiteGroupList = value; }
        }

        /// <summary>
        /// Written as PrerequisiteImageList, with one PrerequisiteImage element per image.
        /// </summary>
        [XmlArray("PrerequisiteImageList")]
        [XmlArrayItem("PrerequisiteImage")]
        public PrerequisiteImageList PrerequisiteImageList
        {
            get { return _prerequisiteImageList; }
            // A null assigned here is kept; the initial empty list is not restored.
            set { _prerequisiteImageList = value; }
        }

        #endregion
    }
}
