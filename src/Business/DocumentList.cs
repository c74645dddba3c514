/*
 * Holds documents as a plain List<Document>, with no XmlRoot attribute.
 */
using System;
using System.Collections.Generic;

namespace LorraVan.Business
{
    /// <summary>
    /// List of documents.
    /// </summary>
    [Serializable]
    public class DocumentList : List<Document>
    {
        public DocumentList()
            : base()
        {
        }
    }
}
