/*
 * Target for deserializing the duplicate-inquiry reply, whose root element is named xml and holds
 * a status and an ArrayOfInquiryDuplicate of InquiryDuplicate items.
 */
namespace LorraVan.Business
{
    using System;
    using System.Xml.Serialization;

    [Serializable()]
    [XmlRoot("xml")]
    public class InquiryDuplicateResultXml
    {
        /// <summary>
        /// Both fields start as new instances, so a reply without these elements still gives a
        /// non-null status and an empty list.
        /// </summary>
        Status _status = new Status();
        InquiryDuplicateList _inqDupList = new InquiryDuplicateList();

        [XmlElement("status")]
        public Status Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [XmlArray("ArrayOfInquiryDuplicate")]
        [XmlArrayItem("InquiryDuplicate")]
        public InquiryDuplicateList InquiryDuplicateList
        {
            get { return _inqDupList; }
            set { _inqDupList = value; }
        }
    }
}
