namespace LorraVan.Business
{
    public class InquiryDuplcateMethods
    {
        /// <summary>
        /// this method returns a list of instances that match the specfic argument list.
        /// </summary>
        /// <param name="aUserLogon">User Credentials</param>
        /// <param name="aArgumentList">List containing the criteria for the query</param>
        /// <returns>A list of matching object</returns>
        public InquiryDuplicateList GetInquiryDuplicateList(UserLogon aUserLogon, ArgumentList aArgumentList)
        {
            InquiryDuplicateData vInquiryDuplicateData = new InquiryDuplicateData();

            return vInquiryDuplicateData.GetInquiryDuplicateList(aUserLogon, aArgumentList);
        }
    }
}
