using System;

namespace LorraVan.Business
{
    /// <summary>
    /// The environment that branerexAuthenticate returns and the offline cache keeps; nothing in the library reads its fields.
    /// </summary>
    [Serializable]
    public class SmartEnvironment
    {
        public SmartEnvironment()
        {
        }
    }
}
