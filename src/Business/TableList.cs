/*
 * Holds a list of lookup tables and serializes it as a TableList XML root.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// List of lookup tables.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("TableList")]
    public class TableList : List<Table>
    {
        public TableList()
            : base()
        {
        }
    }
}
