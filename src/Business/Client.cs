using System;

namespace LorraVan.Business
{
    /// <summary>
    /// A client of the client tree (branerexGetClientTree); nothing in the library reads its fields.
    /// </summary>
    [Serializable]
    public class Client
    {
        public Client()
        {
        }
    }
}
