/*
 * Holds one agent record that XmlSerializer reads and writes as one element per property, named
 * like the property. Elements missing from the XML leave the field defaults in place: -1 keys,
 * false flags and a null number.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// An agent of a client, as the agent lists return it and UpdateAgent sends it back. Keys
    /// start at -1, which marks an agent that has not been read from the server.
    /// </summary>
    [Serializable]
    public class Agent
    {
        private int _clientKey = -1;
        private int _key = -1;
        private bool _blockLoginOffline = false;
        private bool _isActive = false;
        private bool _isAdministrator = false;
        /// <summary>
        /// XmlSerializer writes no element for a null string, so an agent without a number
        /// serializes without MobileNumber.
        /// </summary>
        private string _mobileNumber = null;
        /// <summary>
        /// Nothing in this class ties CanSMS to MobileNumber; a record may carry true here and a
        /// null number.
        /// </summary>
        private bool _canSMS = false;

        public Agent()
        {
        }

        [XmlElementAttribute("ClientKey")]
        public int ClientKey
        {
            get { return _clientKey; }
            set { _clientKey = value; }
        }

        [XmlElementAttribute("Key")]
        public int Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [XmlElementAttribute("BlockLoginOffline")]
        public bool BlockLoginOffline
        {
            get { return _blockLoginOffline; }
            set { _blockLoginOffline = value; }
        }

        [XmlElementAttribute("IsActive")]
        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        [XmlElementAttribute("IsAdministrator")]
        public bool IsAdministrator
        {
            get { return _isAdministrator; }
            set { _isAdministrator = value; }
        }

        [XmlElementAttribute("MobileNumber")]
        public string MobileNumber
        {
            get { return _mobileNumber; }
            set { _mobileNumber = value; }
        }

        [XmlElementAttribute("CanSMS")]
        public bool CanSMS
        {
            get { return _canSMS; }
            set { _canSMS = value; }
        }
    }
}
