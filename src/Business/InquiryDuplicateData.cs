/*
 * Fetches duplicate-inquiry matches from the epcvOnline web service in one blocking call. The
 * logon and the argument list are each wrapped and serialized to XML strings and passed to the
 * proxy. The XML reply is then deserialized, and its status is checked before the list is
 * returned.
 */
namespace LorraVan.Business
{
    using epcvOnline;
    using System;
    using Support;

    public class InquiryDuplicateData
    {
        public InquiryDuplicateData()
        {
            // Each construction sets TLS 1.2 on the static ServicePointManager, which changes the
            // protocol for the whole AppDomain and not only for this proxy.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// this returns a list of matching objects based on a specific argument list.
        /// </summary>
        /// <param name="aUserLogon">User Credentials</param>
        /// <param name="aArgumentList">List containing the criteria for the query</param>
        /// <returns>A list of matching object</returns>
        public InquiryDuplicateList GetInquiryDuplicateList(UserLogon aUserLogon, ArgumentList aArgumentList)
        {
            if (aUserLogon == null)
                throw new ArgumentNullException("aUserLogon");

            LogonXml vUserLogonXml = new LogonXml(aUserLogon);
            string vUserLogonXmlString = XmlUtilities.SerializeToXml(vUserLogonXml, typeof(LogonXml));

            ArgumentListXml vArgumentListXml = new ArgumentListXml() { ArgumentList = aArgumentList };
            string vArgumentListXmlString = XmlUtilities.SerializeToXml(vArgumentListXml, typeof(ArgumentListXml));

            epcvOnlineService vService = new epcvOnlineService().ApplyLorraVanDefaults();
            string vResultXmlString = vService.branerexGetDuplicateInquiries(vUserLogonXmlString, vArgumentListXmlString);
            InquiryDuplicateResultXml vInqDuplicateListResult = (InquiryDuplicateResultXml)XmlUtilities.DeserializeFromXml(vResultXmlString, typeof(InquiryDuplicateResultXml));

            // Only code 0 counts as success. Any other code throws with the service's description,
            // so callers never receive a partial list.
            if (vInqDuplicateListResult.Status.Code != 0)
                throw new Exception(vInqDuplicateListResult.Status.Description);

            return vInqDuplicateListResult.InquiryDuplicateList;
        }
    }
}
