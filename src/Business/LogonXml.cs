/*
 * Defines the logon exchange. LogonXml sends the user's logon details inside a Token element under
 * an xml root. LogonResultXml brings back a status and a User element under the same root. Every
 * member starts as a fresh object, so none reads back null unless a caller sets it to null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LorraVan.Business
{
	#region - Logon Request -

	[Serializable()]
	[XmlRootAttribute("xml")]
	public class LogonXml
	{
		UserLogon _user = new UserLogon();

		public LogonXml()
		{
			// Does nothing.
		}

		#region | Construtors and Destructors |

		public LogonXml(UserLogon aUser)
		{
			_user = aUser;
		}
		#endregion

		#region XML serializable properties

		/// <summary>
		/// Kept out of the XML; this and Password read and write the same UserLogon that is written
		/// as Token, so setting them changes what is sent.
		/// </summary>
		[XmlIgnore]
		public string UserLogon
		{
			get { return _user.UserName; }
			set { _user.UserName = value; }
		}

		[XmlIgnore]
		public string Password
		{
			get { return _user.Password; }
			set { _user.Password = value; }
		}

		/// <summary>
		/// The only member of the request that is serialized, so logon details reach the XML
		/// through this element alone.
		/// </summary>
		[XmlElement("Token")]
		public UserLogon User
		{
			get { return _user; }
			set { _user = value; }
		}


		#endregion
	}

	#endregion

	#region - Logon Result -

	[Serializable()]
	[XmlRootAttribute("xml")]
	public class LogonResultXml
	{
		private Status _status = new Status();
		/// <summary>
		/// Starts as a fresh user, so a result read without a User element still gives a non-null
		/// EPcvUser.
		/// </summary>
		private ePcvUser _ePcvUser = new ePcvUser();

		#region Constructors and Destructors
		public LogonResultXml()
		{
			// Does nothing.
		}
		#endregion

		#region XML serializable properties
		/// <summary>
		/// Status of the Logon Result.
		/// </summary>
		[XmlElement("status")]
		public Status Status
		{
			get { return _status; }
			set { _status = value; }
		}

		/// <summary>
		/// A ePcv User object.
		/// </summary>
		[XmlElement("User")]
		public ePcvUser EPcvUser
		{
			get { return _ePcvUser; }
			set { _ePcvUser = value; }
		}

		#endregion
	}

	#endregion
}
