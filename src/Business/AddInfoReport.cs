using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// Additional information for an inquiry, stored as XML in the add-info section of a .ksa
    /// package and listed by the online service. Keys start at -1. Mode and FileSize describe the
    /// local copy and are never written.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("AddInfoReport")]
    public class AddInfoReport
    {
        #region Private Members
        private int _clientKey = -1;
        private int _inquiryKey = -1;
        private int _credentialKey = -1;
        private int _addInfoTypeKey = -1;
        private int _addInfoKey = -1;
        private AddInfoStatus _status = AddInfoStatus.New;
        private bool _hasDocuments = false;
        private AddInfoMode _mode = AddInfoMode.Close;
        private int _fileSize = 0;
        #endregion

        public AddInfoReport()
        {
        }

        #region Public Properties
        [XmlElementAttribute("ClientKey")]
        public int ClientKey
        {
            get { return _clientKey; }
            set { _clientKey = value; }
        }

        [XmlElementAttribute("InquiryKey")]
        public int InquiryKey
        {
            get { return _inquiryKey; }
            set { _inquiryKey = value; }
        }

        [XmlElementAttribute("CredentialKey")]
        public int CredentialKey
        {
            get { return _credentialKey; }
            set { _credentialKey = value; }
        }

        [XmlElementAttribute("AddInfoTypeKey")]
        public int AddInfoTypeKey
        {
            get { return _addInfoTypeKey; }
            set { _addInfoTypeKey = value; }
        }

        [XmlElementAttribute("AddInfoKey")]
        public int AddInfoKey
        {
            get { return _addInfoKey; }
            set { _addInfoKey = value; }
        }

        [XmlElementAttribute("Status")]
        public AddInfoStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [XmlElementAttribute("HasDocuments")]
        public bool HasDocuments
        {
            get { return _hasDocuments; }
            set { _hasDocuments = value; }
        }

        [XmlIgnore]
        public AddInfoMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        [XmlIgnore]
        public int FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }
        #endregion

        /// <summary>
        /// Copies the stored (serialized) values of aAddInfoReport; Mode and FileSize are left as
        /// they are, since they describe this object's own copy.
        /// </summary>
        public void Assign(AddInfoReport aAddInfoReport)
        {
            _clientKey = aAddInfoReport.ClientKey;
            _inquiryKey = aAddInfoReport.InquiryKey;
            _credentialKey = aAddInfoReport.CredentialKey;
            _addInfoTypeKey = aAddInfoReport.AddInfoTypeKey;
            _addInfoKey = aAddInfoReport.AddInfoKey;
            _status = aAddInfoReport.Status;
            _hasDocuments = aAddInfoReport.HasDocuments;
        }
    }
}
