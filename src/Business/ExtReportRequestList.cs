using System;
using System.Collections.Generic;

namespace LorraVan.Business
{
    /// <summary>
    /// List of requests as the online service reports them.
    /// </summary>
    [Serializable]
    public class ExtReportRequestList : List<ExtReportRequest>
    {
        public ExtReportRequestList()
            : base()
        {
        }
    }
}
