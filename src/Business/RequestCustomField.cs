using System;

namespace LorraVan.Business
{
    /// <summary>
    /// A custom field of a request, sent in RequestXml's CustomFields list.
    /// </summary>
    [Serializable]
    public class RequestCustomField
    {
        public RequestCustomField()
        {
        }
    }
}
