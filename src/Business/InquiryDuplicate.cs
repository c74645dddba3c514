using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// One match of a duplicate-inquiry check: the kind of entity matched and whether the matching
    /// is complete.
    /// </summary>
    [Serializable]
    public class InquiryDuplicate
    {
        private RequestEntity _entity = RequestEntity.Person;
        private InquiryDuplicateStatus _status = InquiryDuplicateStatus.Pending;

        public InquiryDuplicate()
        {
        }

        [XmlElementAttribute("Entity")]
        public RequestEntity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        [XmlElementAttribute("Status")]
        public InquiryDuplicateStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
