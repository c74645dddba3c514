using System;

namespace LorraVan.Business
{
    /// <summary>
    /// The criteria sent when listing hosted fingerprints (FingerPrintFilterXml).
    /// </summary>
    [Serializable]
    public class FingerPrintFilter
    {
        public FingerPrintFilter()
        {
        }
    }
}
