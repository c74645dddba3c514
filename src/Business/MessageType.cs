namespace LorraVan.Business
{
    /// <summary>
    /// Kind of a notification message; a new notification is Normal.
    /// </summary>
    public enum MessageType
    {
        Normal
    }
}
