namespace LorraVan.Business
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlRoot("PrerequisiteType")]
    public class PrerequisiteType
    {
        int _catKey = -1;
        int _typeKey = -1;
        string _mnemonicCode = null;

        /// <summary>
        /// Category Key identifies what type or category, this result belongs to
        /// </summary>
        [XmlElement("CategoryKey")]
        public int CategoryKey
        {
            get { return _catKey; }
            set { _catKey = value; }
        }

        /// <summary>
        /// Key specifying the tables to be used to qualify the result.
        /// Each new key must be defined, which will result link the LorraVan
        /// dictionary tables to the LorraVan 'Items' tables to construct a query.
        /// </summary>
        [XmlElement("TypeKey")]
        public int TypeKey
        {
            get { return _typeKey; }
            set { _typeKey = value; }
        }

        /// <summary>
        /// Mnemonic code, is the smallest or ModCnt = 0 code to use to determine which Group Code LorraVan will use to determine the results.
        /// Mnemonic Code will be used to look up the GroupCode
        /// </summary>
        [XmlElement("MnemonicCode")]
        public string MnemonicCode
        {
            get { return _mnemonicCode; }
            set { _mnemonicCode = value; }
        }
    }
}
