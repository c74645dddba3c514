namespace Weltadex.PCV.Business.AFIS
{
    using System;

    /// <summary>
    /// Whether an AFIS request is open for editing (through its working copy) or closed.
    /// </summary>
    [Serializable()]
    public enum AfisRequestMode
    {
        Open,
        Close
    }
}
