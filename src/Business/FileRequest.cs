using System;
using System.Runtime.Remoting.Contexts;
using System.Xml.Serialization;


namespace LorraVan.Business
{
    /// <summary>
    /// Represents a valid request that is returned to the application
    /// for processing. Since the input is validated by this object, 
    /// the application doesn't need to do further validation, it simply
    /// needs to examine Status.
    /// The Data member must be deserialized to get the information about the
    /// request
    /// </summary>
    [Serializable]
    [XmlRoot("Request")]
    [Synchronization]
    public class FileRequest : LorraVan.Business.Request
    {
        /// <summary>
        /// These fields are marked XmlIgnore through their properties, so the file tracking state
        /// never appears in the serialized Request.
        /// </summary>
        private string _filename = "";
        private string _tempFileName = "";
        private bool _opened = false;
        /// <summary>
        /// This lock guards the two file-name fields; Opened is read and written without it.
        /// </summary>
        private object _syncRoot = new Object();


        /// <summary>
        /// Default constructor
        /// </summary>
        public FileRequest()
            : base()
        {
        }

        /// <summary>
        /// Creates a request using the given file name
        /// </summary>
        /// <param name="aFileName">Temp name of file</param>
        public FileRequest(string aFileName) 
        {
            // An empty string is rejected as well as null, although both are reported as
            // ArgumentNullException.
            if (String.IsNullOrEmpty(aFileName)) throw new ArgumentNullException("aFilename");

            _filename = aFileName;
        }

        /// <summary>
        /// File currently in use
        /// </summary>
        [XmlIgnore]
        public string Filename
        {
            get { lock (_syncRoot) { return this._filename; } }
            set { lock (_syncRoot) { this._filename = value; } }
        }

        /// <summary>
        /// Original or temporary location of file
        /// </summary>
        /// <remarks>Used by the processing component hence XmlIgnore</remarks>
        [XmlIgnore]
        public string TempFileName
        {
            get { lock (_syncRoot) { return this._tempFileName; } }
            set { lock (_syncRoot) { this._tempFileName = value; } }
        }

        /// <summary>
        /// Indicates whether the file has been opened or not
        /// </summary>
        [XmlIgnore]
        public bool Opened
        {
            get { return this._opened; }
            set { this._opened = value; }
        }
    }
}
