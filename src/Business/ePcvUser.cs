/*
 * Holds the user record returned after logon. XmlSerializer writes each property as an element
 * named after it, under a User root when the record is written on its own. It only stores values;
 * no member checks or links one field to another. The defaults mark a record that has not been
 * filled in: keys at -1, text null and every flag false except online search.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
	[Serializable()]
	[XmlRootAttribute("User")]
	public class ePcvUser
	{
		bool _administrator = false;
		/// <summary>
		/// Both keys start at -1, and the names paired with them start null.
		/// </summary>
		int _agentKey = -1;
		string _agentName = null;
		int _clientKey = -1;
		string _clientName = null;
		string _username = null;
		/// <summary>
		/// Nullable, so an unset level stays distinct from every number; XmlSerializer writes a
		/// null here as a nil element.
		/// </summary>
		int? _level = null;
		bool _active = false;
		string _afisUserId = null;
		/// <summary>
		/// Defaults to 0, while Level defaults to null; the two are separate fields.
		/// </summary>
		int _accessLevel = 0;
		/// <summary>
		/// XmlSerializer writes a byte array as base64 text, and leaves the element out while the
		/// token is null.
		/// </summary>
		byte[] _afisToken = null;
		string _emailAddress = null;
		bool _canRequestReport = false;
		/// <summary>
		/// Null until set, so a user with no recorded login is told apart from any real time.
		/// </summary>
		DateTime? _eLastLogin = null;
		bool _forceGroupUser = false;
		string _whatsNewUrl = null;
		string _helpEmail = null;
		bool _allowAltEmail = false;
		bool _captureOnly = false;

		bool _allowFingerprintHosting = false;
		string _remoteReference = null;
		/// <summary>
		/// The only flag that starts true, so a record read without this element still allows
		/// online search.
		/// </summary>
		bool _allowOnlineSearch = true;
		bool _delSentItems = false;
		/// <summary>
		/// Stored apart from DelSentItems, and it keeps -1 unless a value is set.
		/// </summary>
		int _delSentAfterDays = -1;
		bool _showSystemNotificatons = false;


		public bool CanRequestReport
		{
			get { return _canRequestReport; }
			set { _canRequestReport = value; }
		}

		public bool Administrator
		{
			get { return _administrator; }
			set { _administrator = value; }
		}
		public int ClientKey
		{
			get { return _clientKey; }
			set { _clientKey = value; }
		}
		public string ClientName
		{
			get { return _clientName; }
			set { _clientName = value; }
		}
		public string Username
		{
			get { return _username; }
			set { _username = value; }
		}
		public int? Level
		{
			get { return _level; }
			set { _level = value; }
		}
		public int AgentKey
		{
			get { return _agentKey; }
			set { _agentKey = value; }
		}
		public string AgentName
		{
			get { return _agentName; }
			set { _agentName = value; }
		}
		public bool Active
		{
			get { return _active; }
			set { _active = value; }
		}

		public string AfisUserId
		{
			get { return _afisUserId; }
			set { _afisUserId = value; }
		}

		public string EmailAddress
		{
			get { return _emailAddress; }
			set { _emailAddress = value; }
		}

		public int AccessLevel
		{
			get { return _accessLevel; }
			set { _accessLevel = value; }
		}

		/// <summary>
		/// Returns the stored array itself, so a caller who changes its bytes changes this record.
		/// </summary>
		public Byte[] AfisToken
		{
			get { return _afisToken; }
			set { _afisToken = value; }
		}

		public DateTime? ELastLogin
		{
			get { return _eLastLogin; }
			set { _eLastLogin = value; }
		}

		public bool ForceGroupUser
		{
			get { return _forceGroupUser; }
			set { _forceGroupUser = value; }
		}

		public string WhatsNewUrl
		{
			get { return _whatsNewUrl; }
			set { _whatsNewUrl = value; }
		}

		public string HelpEmail
		{
			get { return _helpEmail; }
			set { _helpEmail = value; }
		}

		public bool AllowAltEmail
		{
			get { return _allowAltEmail; }
			set { _allowAltEmail = value; }
		}

		public bool CaptureOnly
		{
			get { return _captureOnly; }
			set { _captureOnly = value; }
		}

		public bool AllowFingerprintHosting
		{
			get { return _allowFingerprintHosting; }
			set { _allowFingerprintHosting = value; }
		}


		public string RemoteReference
		{
			get { return _remoteReference; }
			set { _remoteReference = value; }
		}

		public bool AllowOnlineSearch
		{
			get { return _allowOnlineSearch; }
			set { _allowOnlineSearch = value; }
		}

		public bool DelSentItems
		{
			get { return _delSentItems; }
			set { _delSentItems = value; }
		}

		public int DelSentAfterDays
		{
			get { return _delSentAfterDays; }
			set { _delSentAfterDays = value; }
		}

		public bool ShowSystemNotificatons
		{
			get { return _showSystemNotificatons; }
			set { _showSystemNotificatons = value; }
		}

		/// <summary>
		/// Declared away from the other fields but behaves like them: null until set, and written
		/// as a nil element while null.
		/// </summary>
		private int? _inquiryMINKey = null;

		public int? InquiryMINKey
		{
			get { return _inquiryMINKey; }
			set { _inquiryMINKey = value; }
		}
	}
}
