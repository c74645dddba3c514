/*
 * Wraps one shared notification data object and checks arguments before fetching notifications,
 * either returned directly or started asynchronously, or putting a notification.
 */
using System;

namespace LorraVan.Business
{
    public class NotificationMethods
    {
        private NotificationData _notificationData = new NotificationData();
        public void GetNotificationsAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            // The async overload checks the user state, not the logon, which goes through
            // unchecked.
            if (aUserState == null) throw new ArgumentNullException("aUserState");
            _notificationData.GetNotificationsAsync(aUserLogon, aUserState);
        }
        public NotificationList GetNotifications(UserLogon aUserLogon)
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
            return _notificationData.GetNotifications(aUserLogon);
        }
        public ExtNotification PutNotification(UserLogon aUserLogon, ExtNotification aNotification)
        {
            // Only the logon is checked; the notification is passed as given.
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
            return _notificationData.PutNotification(aUserLogon, aNotification);
        }
    }
}
