/*
 * Retrieves the country list for a logged-on user through a new CountryData, either returned
 * directly or delivered asynchronously through an AsyncUserState.
 */
using System;

using LorraVan.Support;
using LorraVan.Business.epcvOnline;

namespace LorraVan.Business
{
    public partial class CountryMethods
    {
        public CountryList GetCountryList(UserLogon aUserLogon)
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

            CountryData vCountryData = new CountryData();
            return vCountryData.GetCountryList(aUserLogon);
        }

        public void GetCountryListAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            // Only the logon is validated; a null user state is passed on.
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

            CountryData vCountryData = new CountryData();
            vCountryData.GetCountryListAsync(aUserLogon, aUserState);
        }
    }
}
