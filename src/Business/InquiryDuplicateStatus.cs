namespace LorraVan.Business
{
    using System;
    /// <summary>
    /// this enum is used as to surface whether the matching is complete or not
    /// </summary>
    [Serializable()]
    public enum InquiryDuplicateStatus
    {
        Pending,
        Completed
    }
}
