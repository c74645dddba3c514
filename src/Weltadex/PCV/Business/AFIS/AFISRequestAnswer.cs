/*
 * Holds the outcome of one request as an identifier, a host reference and a RequestResult, shaped
 * for XmlSerializer under the root element AFISRequestAnswer with one child element per property.
 * The properties are plain field accessors with no checks, so only the three-argument constructor
 * validates anything.
 */
using System;
using System.Xml.Serialization;

namespace Weltadex.PCV.Business.AFIS
{
    [XmlRoot("AFISRequestAnswer")]
    public class AFISRequestAnswer
    {
        #region Members

        private string _identifier = null;
        private int _hostReference = 0;
        /// <summary>
        /// Until set, the result is NoResult, the host reference is 0 and the identifier is null.
        /// An instance read from XML keeps these values when the matching elements are absent.
        /// </summary>
        private RequestResult _requestResult = RequestResult.NoResult;

        #endregion

        #region Constructors

        /// <summary>
        /// Used by the XML serializer, which then sets the properties.
        /// </summary>
        public AFISRequestAnswer()
        {
        }

        /// <summary>
        /// A null or empty identifier throws ArgumentNullException, so every instance built from
        /// values has an identifier.
        /// </summary>
        public AFISRequestAnswer(string identifier, int hostReference, RequestResult requestResult)
        {
            if (string.IsNullOrEmpty(identifier))
                throw new ArgumentNullException("identifier");

            Identifier = identifier;
            HostReference = hostReference;
            RequestResult = requestResult;

        }

        #endregion

        #region Properties

        [XmlElement("Identifier")]
        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }

        [XmlElement("HostReference")]
        public int HostReference
        {
            get { return _hostReference; }
            set { _hostReference = value; }
        }

        [XmlElement("RequestResult")]
        public RequestResult RequestResult
        {
            get { return _requestResult; }
            set { _requestResult = value; }
        }

        #endregion        
    }
}
