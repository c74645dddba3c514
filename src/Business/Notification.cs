/*
 * Defines a user notification record, plus a list of them that XmlSerializer writes under the root
 * "NotificationList". The record has no behaviour of its own. Its fields start with fixed
 * defaults: -1 for every key, DateTime.MinValue for the date, null text, Normal type and Unread
 * status, so unset values show up as -1 or MinValue. ExtNotification has no XmlRoot of its own, so
 * inside the list each entry is written as an ExtNotification element.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace LorraVan.Business
{
    /// <summary>
    /// A notification to a user
    /// </summary>
    public class ExtNotification
    {

        #region Private Members

        /// <summary>
        /// Keys use -1 instead of nullable types, so a missing key must be checked as -1, not null.
        /// </summary>
        private int _reportParentKey = -1;
        private int _notificationKey = -1;
        private int _agentParentKey = -1;
        private int _agentKey = -1;
        /// <summary>
        /// DateTime is a value type and cannot be null, so compare against MinValue to detect an
        /// unset effective date.
        /// </summary>
        private DateTime _effectiveDate = DateTime.MinValue;
        private string _notificationHeader = null;
        private string _notificationText = null;
        private MessageType _messageType = MessageType.Normal;
        /// <summary>
        /// New notifications start as Unread until a caller changes the status.
        /// </summary>
        private NotificationStatus _notificationStatus = NotificationStatus.Unread;

        #endregion
        #region Public Properties

        public int ReportParentKey
        {
            get { return _reportParentKey; }
            set { _reportParentKey = value; }
        }

        public int NotificationKey
        {
            get { return _notificationKey; }
            set { _notificationKey = value; }
        }

        public int AgentParentKey
        {
            get { return _agentParentKey; }
            set { _agentParentKey = value; }
        }

        public int AgentKey
        {
            get { return _agentKey; }
            set { _agentKey = value; }
        }

        public DateTime EffectiveDate
        {
            get { return _effectiveDate; }
            set { _effectiveDate = value; }
        }

        public string NotificationHeader
        {
            get { return _notificationHeader; }
            set { _notificationHeader = value; }
        }

        public string NotificationText
        {
            get { return _notificationText; }
            set { _notificationText = value; }
        }

        /// <summary>
        /// Gets or sets the messagetype.
        /// </summary>
        public MessageType MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }

        /// <summary>
        /// Gets or sets the notification status.
        /// </summary>
        public NotificationStatus NotificationStatus
        {
            get { return _notificationStatus; }
            set { _notificationStatus = value; }
        }
        #endregion
    }
    
    /// <summary>
    /// List of notifications
    /// </summary>
    [Serializable]
    [XmlRootAttribute("NotificationList")]
    public class NotificationList : List<ExtNotification>
    {
        public NotificationList()
            : base()
        {
        }
    }
}
