using System;

namespace LorraVan.Business
{
    /// <summary>
    /// A country of the country list (branerexGetCountries); nothing in the library reads its fields.
    /// </summary>
    [Serializable]
    public class Country
    {
        public Country()
        {
        }
    }
}
