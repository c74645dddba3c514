using System;
using System.Xml.Serialization;
using System.Runtime.Remoting.Contexts;

using Weltadex.PCV.Business.AFIS;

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
    [XmlRoot("AFISRequest")]
    [Synchronization]
    public class AfisFileRequest : Weltadex.PCV.Business.AFIS.AFISRequest
    {
        /// <summary>
        /// These fields hold the same file-tracking state as FileRequest and are kept out of the
        /// "AFISRequest" XML.
        /// </summary>
        private string _filename = "";
        private string _tempFileName = "";
        private bool _opened = false;
        private object _syncRoot = new Object();

        /// <summary>
        /// Default constructor
        /// </summary>
        public AfisFileRequest()
            : base()
        {
        }

        /// <summary>
        /// Creates a request using the given file name
        /// </summary>
        /// <param name="aFileName">Temp name of file</param>
        public AfisFileRequest(string aFileName)
        {
            // An empty name is treated the same as null.
            if (String.IsNullOrEmpty(aFileName)) throw new ArgumentNullException("aFilename");

            _filename = aFileName;
        }

        /// <summary>
        /// File currently in use
        /// </summary>
        [XmlIgnore]
        public string Filename
        {
            // Reads and writes go through _syncRoot so that a name change is never seen half-done
            // across threads.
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
            // Not locked, unlike the name properties.
            get { return this._opened; }
            set { this._opened = value; }
        }

		/// <summary>
		/// Builds a new plain AFISRequest on every get, copying the request fields but leaving out
		/// the file-tracking fields. Changes to the copy do not flow back, and any field added to
		/// AFISRequest must also be added here or it will be lost.
		/// </summary>
		public Weltadex.PCV.Business.AFIS.AFISRequest AfisRequest
		{
			get 
			{ 
				return new Weltadex.PCV.Business.AFIS.AFISRequest()
					{
						Address1 = this.Address1,
						Address2 = this.Address2,
						BarCodeNumber = this.BarCodeNumber,
						CountryOfBirth = this.CountryOfBirth,
						DateCaptured = this.DateCaptured,
						DateOfBirth = this.DateOfBirth,
						FingerprintsTakenAt = this.FingerprintsTakenAt,
						FirstNames = this.FirstNames,
						Gender = this.Gender,
						Identifier = this.Identifier,
						IdentifierType = this.IdentifierType,
						PopulationGroup = this.PopulationGroup,
						PreviousCharges1 = this.PreviousCharges1,
						PreviousCharges2 = this.PreviousCharges2,
						PreviousConvictions = this.PreviousConvictions,
						ReasonForEnquiry1 = this.ReasonForEnquiry1,
						ReasonForEnquiry2 = this.ReasonForEnquiry2,
						ReceiptNumber = this.ReceiptNumber,
						SearchType = this.SearchType,
						Status = this.Status,
						Surname = this.Surname,
						Version = this.Version
					};
			}
		}
    }
}
