using System;

namespace LorraVan.Business
{
    /// <summary>
    /// The search criteria sent with a request search (RequestFilterXml).
    /// </summary>
    [Serializable]
    public class RequestFilter
    {
        public RequestFilter()
        {
        }
    }
}
