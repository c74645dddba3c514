/*
 * Reply for a single notification: a lowercase status element plus a Notification element, named
 * after the property, under an xml root. Both start as new empty objects.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class GetPutAgentNotificationsXml
    {
        private Status _status = new Status();
        private ExtNotification _notification = new ExtNotification();

        public GetPutAgentNotificationsXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        public ExtNotification Notification
        {
            get { return this._notification; }
            set { this._notification = value; }
        }
    }
}
