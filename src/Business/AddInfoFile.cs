using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// An add-info report kept in a .ksa package. FileName is the package; TempFileName is the
    /// working copy while open and the package itself while closed. Written under the same root
    /// as AddInfoReport, so the section reads back as an AddInfoReport.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("AddInfoReport")]
    public class AddInfoFile : AddInfoReport
    {
        private string _fileName = null;
        private string _tempFileName = null;

        public AddInfoFile()
            : base()
        {
        }

        [XmlIgnore]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        [XmlIgnore]
        public string TempFileName
        {
            get { return _tempFileName; }
            set { _tempFileName = value; }
        }
    }
}
