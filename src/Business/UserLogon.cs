/*
 * Carries a user's logon details for XML exchange under the root "logon". UserName, Password, Pin,
 * Version and Source are written as elements. TestMode is ignored by XmlSerializer and stays in
 * memory only.
 */
using System;

using System.Xml.Serialization;

namespace LorraVan.Business
{
	/// <summary>
	/// Logon information of a user.
	/// </summary>
	[Serializable]
	[XmlRootAttribute("logon")]
	public class UserLogon
	{
        #region Private Members
        /// <summary>
        /// Strings start empty rather than null. XmlSerializer omits null strings, so with these
        /// defaults each element is written even when blank.
        /// </summary>
        private string _userName = "";
        private string _password = "";
        private string _pin = "";
        private bool _testMode = false;
        private string _version = "";
        /// <summary>
        /// Source has a fixed non-empty default, so that value is sent unless a caller overwrites
        /// it.
        /// </summary>
        private string _source = "SMARTSCR";
        #endregion

        #region Construction
        public UserLogon() {}
        #endregion
        
        [XmlElementAttribute("UserName")]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        [XmlElementAttribute("Password")]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        [XmlElementAttribute("Pin")]
        public string Pin
        {
            get { return _pin; }
            set { _pin = value; }
        }

        /// <summary>
        /// Because this is excluded from XML, a deserialized logon always has TestMode false, taken
        /// from the field initialiser.
        /// </summary>
        [XmlIgnore]
        public bool TestMode
        {
            get { return _testMode; }
            set { _testMode = value; }
        }

        [XmlElementAttribute("Version")]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        [XmlElementAttribute("Source")]
        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }
	}

}
