namespace Weltadex.PCV.Business.AFIS
{
    using System;

    /// <summary>
    /// The transmission state of an AFIS request, set by the AfisRequestMethods Set... calls.
    /// </summary>
    [Serializable()]
    public enum AfisRequestStatus
    {
        Ready,
        Sending,
        Transmitted,
        Submitted
    }
}
