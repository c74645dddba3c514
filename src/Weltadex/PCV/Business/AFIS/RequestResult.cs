namespace Weltadex.PCV.Business.AFIS
{
    using System;

    /// <summary>
    /// The result carried by an AFISRequestAnswer; NoResult until one is set.
    /// </summary>
    [Serializable()]
    public enum RequestResult
    {
        NoResult
    }
}
