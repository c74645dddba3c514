/*
 * Holds add-info reports as a plain List<AddInfoReport>. The XmlRoot names the serialized list
 * element AddInfoReportList.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// List of add-info reports.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("AddInfoReportList")]
    public class AddInfoReportList : List<AddInfoReport>
    {
        public AddInfoReportList()
            : base()
        {
        }
    }
}
