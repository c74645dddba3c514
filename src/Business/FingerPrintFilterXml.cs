/*
 * Carries a FingerPrintFilter under an xml root, either empty or the caller's own filter object.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class FingerPrintFilterXml
    {
        /// <summary>
        /// Starts as null, so a parameterless instance writes no FingerPrintFilter element until
        /// one is assigned.
        /// </summary>
        private FingerPrintFilter _fingerPrintFilter = null;

        public FingerPrintFilterXml()
        {
        }

        public FingerPrintFilterXml(FingerPrintFilter aFingerPrintFilter)
        {
            this._fingerPrintFilter = aFingerPrintFilter;
        }

        public FingerPrintFilter FingerPrintFilter
        {
            get { return this._fingerPrintFilter; }
            set { this._fingerPrintFilter = value; }
        }

    }
}
