namespace LorraVan.Business
{
    using System.ComponentModel;

    /// <summary>
    /// this enum identifies what class of input data matching or checking will be performed on.
    /// This value will be used for reporting purposes.  LorraVan will maintain different datasets
    /// for each of these entities.
    /// </summary>
    public enum RequestEntity
    {
        /// <summary>
        /// this identifies a person such as is in a consumer application
        /// Account, Escrow, etc.
        /// </summary>
        [Description("Person")]
        Person,

        /// <summary>
        /// this identifies a commercial entity such as a ship to address, vendor etc.
        /// </summary>
        [Description("Commercial")]
        Commercial
    }

}
