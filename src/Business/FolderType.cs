namespace LorraVan.Business
{
    using System;

    /// <summary>
    /// The kind of a folder in a location's tree. Unknown marks a folder whose type was never set;
    /// AddFolder turns it into User, the only kind DeleteFolder accepts. RefreshFolder keeps the
    /// standard folders (Draft to FingerPrints) under the Root.
    /// </summary>
    [Serializable()]
    public enum FolderType
    {
        Unknown,
        Root,
        User,
        Draft,
        Outbox,
        Sent,
        DeletedItems,
        Attachments,
        FingerPrints
    }
}
