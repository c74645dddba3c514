using System;

namespace LorraVan.Business
{
    /// <summary>
    /// A lookup table (branerexGetTables); nothing in the library reads its fields.
    /// </summary>
    [Serializable]
    public class Table
    {
        public Table()
        {
        }
    }
}
