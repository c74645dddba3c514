/*
 * Forwards a request for one meta input, chosen by its integer key, to the data layer as an
 * asynchronous call.
 */
using System;

namespace LorraVan.Business
{
    public class MetaInputMethods
    {
        public void GetMetaInputAsync(UserLogon aUserLogon, AsyncUserState aUserState, int aMetaInputKey)
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

            ArgumentList lArgumentList = new ArgumentList();
            // The key is sent as a single string argument named MINKey.
            lArgumentList.Add(new Argument() { Name = "MINKey", Value = Convert.ToString(aMetaInputKey) });

            MetaInputData lMetaInputData = new MetaInputData();
            lMetaInputData.GetMetaInputAsync(aUserLogon, lArgumentList, aUserState);
        }
    }
}
