using System;

namespace LorraVan.Business
{
    /// <summary>
    /// A document stored in a container file. Name is its name in the container; Path, when set,
    /// is the file on disk that SetDocumentList imports under that name.
    /// </summary>
    [Serializable]
    public class Document
    {
        private string _name = null;
        private string _path = null;

        public Document()
        {
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
    }
}
