namespace LorraVan.Business
{
    using System;

    /// <summary>
    /// The transmission state of an add-info report, set by the AddInfoMethods Set... calls.
    /// </summary>
    [Serializable()]
    public enum AddInfoStatus
    {
        New,
        Sending,
        Transmitted,
        Submitted,
        AlreadyUploaded,
        AlreadyReceived,
        Cancelled
    }
}
