namespace Weltadex.PCV.Business.AFIS
{
    using System;

    /// <summary>
    /// New marks an AFIS request that has no file yet, so saving it files it into a folder;
    /// Existing marks one that already has its file.
    /// </summary>
    [Serializable()]
    public enum AfisRequestState
    {
        New,
        Existing
    }
}
