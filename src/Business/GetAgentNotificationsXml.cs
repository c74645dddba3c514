/*
 * Reply with a lowercase status element and a NotificationList under an xml root.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class GetAgentNotificationsXml
    {
        private Status _status = new Status();
        private NotificationList _notificationList = new NotificationList();

        public GetAgentNotificationsXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// Each notification is written as an ExtNotification element; the list starts empty, so an
        /// empty list element appears when none are added.
        /// </summary>
        [XmlArray("NotificationList")]
        [XmlArrayItem("ExtNotification")]
        public NotificationList NotificationList
        {
            get { return this._notificationList; }
            set { this._notificationList = value; }
        }
    }
}
