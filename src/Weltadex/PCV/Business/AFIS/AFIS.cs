/*
 * Defines the XML-serializable request, list and result types for an AFIS request. AFISRequest
 * carries the person's details, and its XmlIgnore properties track local file state. Its two
 * validation methods return message collections rather than throwing. The remaining classes are
 * simple holders for status codes, submit results and user profiles.
 */
namespace Weltadex.PCV.Business.AFIS
{
	using System;
	using System.Xml;
	using System.Xml.Serialization;
	using LorraVan.Business;

	/// <summary>
	/// XmlInclude lets XmlSerializer write and read the AfisFileRequest subclass wherever an
	/// AFISRequest is declared.
	/// </summary>
	[Serializable]
	[XmlRoot("AFISRequest"),
	 XmlInclude(typeof(AFISRequest)),
	 XmlInclude(typeof(AfisFileRequest))
	]
	public class AFISRequest
	{
		#region Fields
		private int _version = 0;
		private LorraVan.Business.Location _location = null;
		private string _fileIdentifier = null;
		/// <summary>
		/// Until changed, a new request counts as an existing, closed one.
		/// </summary>
		private AfisRequestState _afisRequestState = AfisRequestState.Existing;
		private AfisRequestMode _afisRequestMode = AfisRequestMode.Close;
		private string _identifier = null;
		private string _firstNames;
		private string _surname;
		private string _countryOfBirth;
		private DateTime _dateOfBirth;
		private string _address1;
		private string _address2;
		private string _previousCharges1;
		private string _previousCharges2;
		private string _fingerprintsTakenAt;
		private string _reasonForEnquiry1;
		private string _reasonForEnquiry2;
		private string _barCodeNumber;
		private string _receiptNumber;
		private string _identifierType = "";
		private string _searchType = "";
		private string _populationGroup = "";
		private string _gender = "";
		private bool _previousConvictions;
		private long _fileSize = 0;
		/// <summary>
		/// DateTime.MinValue is used as the "not set" value here and for DateOfBirth in both
		/// validation methods.
		/// </summary>
		private DateTime _dateCaptured = DateTime.MinValue;
		private bool _fingerVerified = false;
		private AfisRequestStatus _status = AfisRequestStatus.Ready;
		#endregion

		public AFISRequest()
		{
		}
		#region Properties
		/// <summary>
		/// Having no XML attribute, this public read/write property is still serialized by
		/// XmlSerializer, as an element named Status.
		/// </summary>
		public AfisRequestStatus Status 
		{ 
			get { return _status; }
			set { _status = value; }			
		}
		#endregion
		#region Methods
		/// <summary>
		/// Date of birth is required only when IdentifierType is exactly "Passport". The comparison
		/// is case-sensitive.
		/// </summary>
		public System.Collections.Specialized.StringCollection ValidateRequiredFields()
		{
			System.Collections.Specialized.StringCollection vMessages = new System.Collections.Specialized.StringCollection();
			if (string.IsNullOrEmpty(FirstNames)) vMessages.Add("First name(s) must be specified");
			if (string.IsNullOrEmpty(Surname)) vMessages.Add("Surname must be specified");
			if (string.IsNullOrEmpty(Identifier)) vMessages.Add("Identifier must be specified");
			if (IdentifierType == "Passport" && DateOfBirth == DateTime.MinValue) vMessages.Add("Date of birth must be specified");
			return vMessages;			
		}
		/// <summary>
		/// Run after ValidateRequiredFields. Regex.IsMatch throws on a null input, and
		/// Identifier.Length throws on null, so these fields must already hold values.
		/// </summary>
		public System.Collections.Specialized.StringCollection ValidateFields()
		{
			System.Collections.Specialized.StringCollection vMessages = new System.Collections.Specialized.StringCollection();
			// This fills in a default instead of reporting a message, so validation changes the
			// object.
			if (string.IsNullOrEmpty(PreviousCharges1)) PreviousCharges1 = "NO";
			
			System.Text.RegularExpressions.Regex vRegEx = new System.Text.RegularExpressions.Regex(@"[A-Za-z]+");
			if (!vRegEx.IsMatch(FirstNames)) vMessages.Add("First names may only contain letters.");
			if (!vRegEx.IsMatch(Surname)) vMessages.Add("Surname may only contain letters.");
			if (!vRegEx.IsMatch(CountryOfBirth)) vMessages.Add("Country of birth may only contain letters.");
            
			// Both checks run on their own, so "80A1" yields the length message and the digits
			// message together.
			if (IdentifierType == "IdentityDocument")
			{
				if (Identifier.Length != 13)
					vMessages.Add("South African ID number must be 13 digits long.");
				
				System.Text.RegularExpressions.Regex vIDRegEx = new System.Text.RegularExpressions.Regex(@"^[0-9]+$");
				if (!vIDRegEx.IsMatch(Identifier)) 
					vMessages.Add("South African ID number can only consist of digits.");	
			}
			// A date that was never set is skipped, so only a real future date is reported.
			if (DateOfBirth != DateTime.MinValue && DateOfBirth > DateTime.Now) 
				vMessages.Add("Date of birth cannot be in the future.");
			return vMessages;						
		}
		#endregion

		#region Properties
		[XmlElement("Identifier")]
		public string Identifier
		{
			get { return _identifier; }
			set { _identifier = value; }
		}
		[XmlElement("FirstNames")]
		public string FirstNames
		{
			get { return _firstNames; }
			set { _firstNames = value; }
		}
		[XmlElement("Surname")]
		public string Surname
		{
			get { return _surname; }
			set { _surname = value; }
		}
		[XmlElement("CountryOfBirth")]
		public string CountryOfBirth
		{
			get { return _countryOfBirth; }
			set { _countryOfBirth = value; }
		}
		[XmlElement("DateOfBirth")]
		public DateTime DateOfBirth
		{
			get { return _dateOfBirth; }
			set { _dateOfBirth = value; }
		}
		[XmlElement("Address1")]
		public string Address1
		{
			get { return _address1; }
			set { _address1 = value; }
		}
		[XmlElement("Address2")]
		public string Address2
		{
			get { return _address2; }
			set { _address2 = value; }
		}
		[XmlElement("PreviousCharges1")]
		public string PreviousCharges1
		{
			get { return _previousCharges1; }
			set { _previousCharges1 = value; }
		}
		[XmlElement("PreviousCharges2")]
		public string PreviousCharges2
		{
			get { return _previousCharges2; }
			set { _previousCharges2 = value; }
		}
		[XmlElement("FingerprintsTakenAt")]
		public string FingerprintsTakenAt
		{
			get { return _fingerprintsTakenAt; }
			set { _fingerprintsTakenAt = value; }
		}
		[XmlElement("ReasonForEnquiry1")]
		public string ReasonForEnquiry1
		{
			get { return _reasonForEnquiry1; }
			set { _reasonForEnquiry1 = value; }
		}
		[XmlElement("ReasonForEnquiry2")]
		public string ReasonForEnquiry2
		{
			get { return _reasonForEnquiry2; }
			set { _reasonForEnquiry2 = value; }
		}
		[XmlElement("BarCodeNumber")]
		public string BarCodeNumber
		{
			get { return _barCodeNumber; }
			set { _barCodeNumber = value; }
		}
		[XmlElement("ReceiptNumber")]
		public string ReceiptNumber
		{
			get { return _receiptNumber; }
			set { _receiptNumber = value; }
		}
		[XmlElement("IdentifierType")]
		public string IdentifierType
		{
			get { return _identifierType; }
			set { _identifierType = value; }
		}
		[XmlElement("SearchType")]
		public string SearchType
		{
			get { return _searchType; }
			set { _searchType = value; }
		}
		[XmlElement("PopulationGroup")]
		public string PopulationGroup
		{
			get { return _populationGroup; }
			set { _populationGroup = value; }
		}
		[XmlElement("Gender")]
		public string Gender
		{
			get { return _gender; }
			set { _gender = value; }
		}

		[XmlElement("FingerVerified")]
		public bool FingerVerified
		{
			get { return _fingerVerified; }
			set { _fingerVerified = value; }
		}
		/// <summary>
		/// These properties stay out of the XML and exist only for local tracking.
		/// </summary>
		[XmlIgnore]
		public string FileIdentifier
		{
			get { return _fileIdentifier; }
			set { _fileIdentifier = value; }
		}
		[XmlIgnore]
		public AfisRequestState AfisRequestState
		{
			get { return _afisRequestState; }
			set { _afisRequestState = value; }
		}

		[XmlIgnore]
		public AfisRequestMode AfisRequestMode
		{
			get { return _afisRequestMode; }
			set { _afisRequestMode = value; }
		}

		[XmlIgnore]
		public LorraVan.Business.Location Location
		{
			get { return _location; }
			set { _location = value; }
		}
		[XmlIgnore]
		public long FileSize
		{
			get { return _fileSize; }
			set { _fileSize = value; }
		}
		/// <summary>
		/// The getter returns the subclass's Filename only for an AfisFileRequest and an empty
		/// string otherwise.
		/// </summary>
		[XmlIgnore]
		public string FilePath
		{
			get 
			{
				if (this is AfisFileRequest) return (this as AfisFileRequest).Filename;
				return string.Empty;
			}
			set 
			{
				return;
			}
		}
		[XmlElement("DateCaptured")]
		public DateTime DateCaptured
		{
			get { return _dateCaptured; }
			set { _dateCaptured = value; }
		}
		[XmlElement("Version")]
		public int Version
		{
			get { return _version; }
			set { _version = value; }
		}
		/// <summary>
		/// With no attribute, XmlSerializer writes this as an element named PreviousConvictions.
		/// </summary>
		public bool PreviousConvictions
		{
			get { return _previousConvictions; }
			set { _previousConvictions = value; }
		}

		#endregion
    }
	/// <summary>
	/// The XmlRoot gives the serialized list the root element AFISRequestlist.
	/// </summary>
	[Serializable()]
	[XmlRoot("AFISRequestlist")]
	public class AFISRequestlist : System.Collections.Generic.List<AFISRequest>
	{
	}
	#region AFISStatusMessage
	/// <summary>
	/// Pairs a numeric status code with a text message, both set through the constructor.
	/// </summary>
	[XmlRoot("AFISStatusMessage")]
	public class AFISStatusMessage
	{
		private int _code;
		public string _message;
		public AFISStatusMessage(int code, string message)
		{
			_code = code;
			_message = message;
		}

		#region Properties
		[XmlElement("Code")]
		public int Code
		{
			get	{ return _code;	}
			set	{ _code = value; }
		}

		[XmlElement("Message")]
		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}
		#endregion

	}
	#endregion

	#region AFISSubmittedRequestResult
	/// <summary>
	/// The -1 default is overwritten by the only constructor, which always sets the host reference
	/// and identifier.
	/// </summary>
	[XmlRoot("AFISSubmittedRequestResult")]
	public class AFISSubmittedRequestResult
	{
		#region Fields
		private int _hostReference = -1;
		private string _identifier = null;
		private int _offlineFingerSize = 0;
		private byte[] _offlineFinger = null;
		#endregion

		#region "Constructors/Destructors"
		public AFISSubmittedRequestResult(int hostReference, string identifier)
		{
			_hostReference = hostReference;
			_identifier = identifier;
		}
		#endregion

		#region "Properties"
		[XmlElement("HostReference")]
		public int HostReference
		{
			set { _hostReference = value; }
			get { return _hostReference; }
		}
		[XmlElement("Identifier")]
		public string Identifier
		{
			set { _identifier = value; }
			get { return _identifier; }
		}
		/// <summary>
		/// The size and the byte array are set separately, and nothing in this class keeps them in
		/// agreement.
		/// </summary>
		public int OfflineFingerSize
		{
			set { _offlineFingerSize = value;}
			get { return _offlineFingerSize;}
		}
		public byte[] OfflineFinger
		{
			set { _offlineFinger = value;}
			get { return _offlineFinger;}
		}
		#endregion
	}
	#endregion

	#region AFISUserProfileResult
	/// <summary>
	/// As with the offline finger data, the profile bytes and their size are stored separately and
	/// are not checked against each other.
	/// </summary>
	public class AFISUserProfileResult
	{
		#region Fields
		private byte[] _profileData = null;
		private int _profileSize = -1;
		#endregion

		public AFISUserProfileResult(byte[] aProfileData, int aProfileSize)
		{
			_profileData = aProfileData;
			_profileSize = aProfileSize;
		}

		public byte[] ProfileData
		{
			get { return _profileData;}
			set { _profileData = value;}
		}

		public int ProfileSize
		{
			get { return _profileSize;}
			set { _profileSize = value;}
		}
	}
	#endregion
	#region AFISUserProfile
	/// <summary>
	/// Plain holder for a user's ID and names, all null until set.
	/// </summary>
	public class AFISUserProfile
	{
		#region Fields
		private string _userID = null;
		private string _name = null;
		private string _surname = null;
		#endregion

		#region Properties
		public string UserID
		{
			get { return _userID; }
			set { _userID = value; }
		}
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		public string Surname
		{
			get { return _surname; }
			set { _surname = value; }
		}
		#endregion
	}
	#endregion
}
