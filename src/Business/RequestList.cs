using System;
using System.Collections.Generic;

namespace LorraVan.Business
{
    /// <summary>
    /// List of requests, as loaded from a folder.
    /// </summary>
    [Serializable]
    public class RequestList : List<Request>
    {
        public RequestList()
            : base()
        {
        }
    }
}
