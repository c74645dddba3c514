namespace LorraVan.Business
{
    /// <summary>
    /// This class has all the 'Business' methods.  It is instantiated by the Service, and the method it is
    /// supposed to execute are called.  This class has no knowledge of the service.
    /// These classes can be tested in isolation from the web service.
    /// </summary>
    public class DictionaryMethods
    {
        /// <summary>
        /// Provides a list of objects that are 'Phonetically' similar to the argument.
        /// </summary>
        /// <param name="aUserLogon">Context information such as UserName, Domain, Company etc</param>
        /// <param name="aUserState">Contains the search argument and the delegate to complete the Async call.</param>
        public void FindSimilarAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            if (aUserLogon == null)
                throw new System.ArgumentNullException("aUserLogon");

            new DictionaryData().FindSimilarAsync(aUserLogon, aUserState);
        }
    }
}
