namespace LorraVan.Business
{
    using System;

    /// <summary>
    /// Whether an add-info report is open for editing (through its working copy) or closed.
    /// </summary>
    [Serializable()]
    public enum AddInfoMode
    {
        Open,
        Close
    }
}
