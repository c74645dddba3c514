/*
 * Validates arguments, then hands folder listing and asynchronous listing of add-info reports to a
 * new AddInfoData created for each call.
 */
using System;


namespace LorraVan.Business
{
    public partial class AddInfoMethods
    {
        public AddInfoReportList GetAddInfosFromFolder(String aDirectoryName)
        {
            // IsNullOrEmpty makes an empty string raise ArgumentNullException as well as null.
            if (String.IsNullOrEmpty(aDirectoryName)) throw new ArgumentNullException("aDirectoryName");
            
            AddInfoData vAddInfoData = new AddInfoData();
            return vAddInfoData.GetAddInfosFromFolder(aDirectoryName);
        }

        public void GetAddInfosAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            if (aUserState == null) throw new ArgumentNullException("aUserState");

            AddInfoData vAddInfoData = new AddInfoData();
            vAddInfoData.GetAddInfosAsync(aUserLogon, aUserState);
        }
    }
}
