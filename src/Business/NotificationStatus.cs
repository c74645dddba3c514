namespace LorraVan.Business
{
    /// <summary>
    /// Whether the agent has read a notification; a new notification is Unread.
    /// </summary>
    public enum NotificationStatus
    {
        Unread,
        Read
    }
}
