/*
 * Fetches the prerequisite group list for a logon, either returning it directly or starting an
 * asynchronous fetch tied to a user state.
 */
using System;

namespace LorraVan.Business
{
    public class PrerequisiteMethods
    {
        public PrerequisiteGroupExList GetPrerequisiteGroupList(UserLogon aUserLogon)
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

            PrerequisiteData lPrerequisiteData = new PrerequisiteData();
            return lPrerequisiteData.GetPrerequisiteGroupList(aUserLogon);
        }

        public void GetPrerequisiteGroupListAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

            // Each call builds its own data object; only the logon is checked, and the user state
            // is passed as given.
            PrerequisiteData lPrerequisiteData = new PrerequisiteData();
            lPrerequisiteData.GetPrerequisiteGroupListAsync(aUserLogon, aUserState);
        }
    }
}
