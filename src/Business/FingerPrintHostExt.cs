/*
 * Holds a fingerprint host key written under a FingerPrintHost root; a new instance holds -1 until
 * a key is set.
 */
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("FingerPrintHost")]
    public class FingerPrintHostExt
    {

        private int _fingerPrintHostKey = -1;

        public FingerPrintHostExt()
        {
        }

        public int FingerPrintHostKey
        {
            get { return this._fingerPrintHostKey; }
            set { this._fingerPrintHostKey = value; }
        }

    }
}
