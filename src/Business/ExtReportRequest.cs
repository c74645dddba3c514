using System;

namespace LorraVan.Business
{
    /// <summary>
    /// A request as the online service reports it (GetRequestResultXml, GetRequestsResultXml).
    /// </summary>
    [Serializable]
    public class ExtReportRequest
    {
        public ExtReportRequest()
        {
        }
    }
}
