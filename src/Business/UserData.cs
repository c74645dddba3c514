/*
 * Calls the authentication and online web services for logon, password and parameter requests.
 * Each call serializes a LogonXml to an XML string, sends it, deserializes the XML reply and turns
 * a nonzero status code into an exception. It also wraps local data-file access and AFIS
 * user-profile download and loading through ASWrapper. Every call builds its own service proxy.
 * The only state that outlives a call is the event subscription GetParameterAsync makes, which its
 * completion handler removes.
 */
using System;

using LorraVan.Support;
using LorraVan.Support.Exceptions;

using Weltadex.PCV.Business.AFIS;

namespace LorraVan.Business
{
    public class UserData
    {
        public SmartEnvironment Authenticate(UserLogon aUser)
        {
            if (aUser == null) throw new ArgumentNullException("aUser");

            LogonXml vLogonXml = new LogonXml(aUser);
            String vLogon = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));

            epcvAuthenticate.epcvService vService = new epcvAuthenticate.epcvService();
            // Lets the proxy accept compressed responses from the service.
            vService.EnableDecompression = true;
            String vResult = vService.branerexAuthenticate(vLogon);

            XmlSmartEnvironment vXmlSmartEnvironment = (XmlSmartEnvironment)XmlUtilities.DeserializeFromXml(vResult, typeof(XmlSmartEnvironment));

            // Codes are tested in order. 200 to 220 and -101 raise EValidationException, -103
            // raises EDisallowLoginException, -350 raises EAuthenticateException, and any other
            // nonzero code raises EUtilsException. For example, 205 is a validation error and 5
            // falls through to EUtilsException. Only 0 returns the environment.
            if (vXmlSmartEnvironment.Status.Code >= 200 && vXmlSmartEnvironment.Status.Code <= 220) throw new EValidationException(vXmlSmartEnvironment.Status.Code, vXmlSmartEnvironment.Status.Description);
            if (vXmlSmartEnvironment.Status.Code == -101) throw new EValidationException(vXmlSmartEnvironment.Status.Code, vXmlSmartEnvironment.Status.Description);
            if (vXmlSmartEnvironment.Status.Code == -103) throw new EDisallowLoginException(vXmlSmartEnvironment.Status.Code, vXmlSmartEnvironment.Status.Description);
            if (vXmlSmartEnvironment.Status.Code == -350) throw new EAuthenticateException(vXmlSmartEnvironment.Status.Code, vXmlSmartEnvironment.Status.Description);
            if (vXmlSmartEnvironment.Status.Code != 0) throw new EUtilsException(vXmlSmartEnvironment.Status.Code, vXmlSmartEnvironment.Status.Description);

            return vXmlSmartEnvironment.SmartEnvironment;
        }

        public void ForgotPassword(UserLogon aUser)
        {
            if (aUser == null) throw new ArgumentNullException("aUser");

            LogonXml vLogonXml = new LogonXml(aUser);
            String vLogon = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));

            epcvAuthenticate.epcvService vService = new epcvAuthenticate.epcvService();
            // Decompression is not enabled here, and any nonzero status becomes a plain Exception
            // carrying only the description.
            String vResult = vService.branerexForgotPassword(vLogon);

            ForgotPasswordXml vForgotPasswordXml = (ForgotPasswordXml)XmlUtilities.DeserializeFromXml(vResult, typeof(ForgotPasswordXml));

            if (vForgotPasswordXml.Status.Code != 0) throw new Exception(vForgotPasswordXml.Status.Description);
        }

        public ePcvUser ValidateUser(UserLogon aUser)
        {
            if (aUser == null) throw new ArgumentNullException("aUser");

            LogonXml vLogonXml = new LogonXml(aUser);
            String vLogon = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));

            // Login goes to the online service, not the authentication service that Authenticate
            // uses.
            epcvOnline.epcvOnlineService vService = new epcvOnline.epcvOnlineService();
            vService.EnableDecompression = true;
            String vResult = vService.branerexLogin(vLogon);

            LogonResultXml vLogonResultXml = (LogonResultXml)XmlUtilities.DeserializeFromXml(vResult, typeof(LogonResultXml));

            // Same mapping as Authenticate, except that -350 has no case of its own and falls
            // through to EUtilsException.
            if (vLogonResultXml.Status.Code >= 200 && vLogonResultXml.Status.Code <= 220) throw new EValidationException(vLogonResultXml.Status.Code, vLogonResultXml.Status.Description);
            if (vLogonResultXml.Status.Code == -101) throw new EValidationException(vLogonResultXml.Status.Code, vLogonResultXml.Status.Description);
            if (vLogonResultXml.Status.Code == -103) throw new EDisallowLoginException(vLogonResultXml.Status.Code, vLogonResultXml.Status.Description);
            if (vLogonResultXml.Status.Code != 0) throw new EUtilsException(vLogonResultXml.Status.Code, vLogonResultXml.Status.Description);

            return vLogonResultXml.EPcvUser;
        }

        /// <summary>
        /// A plain call with the proxy's default settings and no status check; the service's string
        /// is returned unchanged.
        /// </summary>
        public String GetGreeting()
        {
            epcvOnline.epcvOnlineService vService = new epcvOnline.epcvOnlineService();
            return vService.GetGreeting();
        }

        public void PutData(String aDataFile, String aData)
        {
            BRANEREXFile.PutData(aDataFile, aData);
        }

        public String GetData(String aDataFile)
        {
            return BRANEREXFile.GetData(aDataFile);
        }

        /// <summary>
        /// The request carries the caller's own logon, while the target agent is named only in the
        /// argument list, with Type set to RESET.
        /// </summary>
        public void ResetPassword(UserLogon aUserLogon, String aAgentUserName, String aNewPassword)
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

            LogonXml vLogonXml = new LogonXml(aUserLogon);
            String vLogon = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));

            ArgumentList vArgumentList = new ArgumentList();
            vArgumentList.Add(new Argument() { Name = "Type", Value = "RESET" });
            vArgumentList.Add(new Argument() { Name = "AgentUserName", Value = aAgentUserName });
            vArgumentList.Add(new Argument() { Name = "NewPassword", Value = aNewPassword });

            ChangePasswordXml vChangePasswordXml = new ChangePasswordXml(vArgumentList);
            String vChangePassword = XmlUtilities.SerializeToXml(vChangePasswordXml, typeof(ChangePasswordXml));

            epcvOnline.epcvOnlineService vService = new epcvOnline.epcvOnlineService();
            vService.EnableDecompression = true;
            String vResult = vService.branerexChangePassword(vLogon, vChangePassword);

            ChangePasswordResultXml vChangePasswordResultXml = XmlUtilities.DeserializeFromXml(vResult, typeof(ChangePasswordResultXml)) as ChangePasswordResultXml;

            if (vChangePasswordResultXml.Status.Code != 0) throw new Exception(vChangePasswordResultXml.Status.Description);
        }

        /// <summary>
        /// The logon is built directly from the username and old password, so no UserLogon object
        /// is needed. The old password is sent twice, once in the logon and once as the OldPassword
        /// argument.
        /// </summary>
        public void ChangePassword(String aUsername, String aOldPassword, String aNewPassword)
        {
            LogonXml vLogonXml = new LogonXml();
            vLogonXml.Password = aOldPassword;
            vLogonXml.UserLogon = aUsername;
            String vLogon = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));

            ArgumentList vArgumentList = new ArgumentList();
            vArgumentList.Add(new Argument() { Name = "Type", Value = "CHANGE" });
            vArgumentList.Add(new Argument() { Name = "OldPassword", Value = aOldPassword });
            vArgumentList.Add(new Argument() { Name = "NewPassword", Value = aNewPassword });

            ChangePasswordXml vChangePasswordXml = new ChangePasswordXml(vArgumentList);
            String vChangePassword = XmlUtilities.SerializeToXml(vChangePasswordXml, typeof(ChangePasswordXml));

            epcvOnline.epcvOnlineService vService = new epcvOnline.epcvOnlineService();
            vService.EnableDecompression = true;
            String vResult = vService.branerexChangePassword(vLogon, vChangePassword);

            ChangePasswordResultXml vChangePasswordResultXml = XmlUtilities.DeserializeFromXml(vResult, typeof(ChangePasswordResultXml)) as ChangePasswordResultXml;

            if (vChangePasswordResultXml.Status.Code != 0) throw new Exception(vChangePasswordResultXml.Status.Description);
        }

        public void GetParameterAsync(UserLogon aUserLogon, AsyncUserState aUserState)
        {
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

            LogonXml vLogonXml = new LogonXml(aUserLogon);
            String vLogon = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));

            epcvOnline.epcvOnlineService vService = new epcvOnline.epcvOnlineService();
            vService.EnableDecompression = true;
            // The handler is attached to this proxy before the call starts. The user state travels
            // as the call's userState and comes back in e.UserState.
            vService.branerexGetParameterCompleted += new epcvOnline.branerexGetParameterCompletedEventHandler(vService_branerexGetParameterCompleted);
            vService.branerexGetParameterAsync(vLogon, aUserState);
        }

        /// <summary>
        /// Copies the cancel and error flags, unwraps the caller's object, and parses the reply
        /// into ExtParameter as the Result or records the failure as Error. In every path the
        /// finally block calls the caller's delegate at most once.
        /// </summary>
        private void vService_branerexGetParameterCompleted(object sender, epcvOnline.branerexGetParameterCompletedEventArgs e)
        {
            (sender as epcvOnline.epcvOnlineService).branerexGetParameterCompleted -= new epcvOnline.branerexGetParameterCompletedEventHandler(vService_branerexGetParameterCompleted);

            AsyncCompletedEventArgs vArgs = new AsyncCompletedEventArgs();
            AsyncUserState vUserState = (AsyncUserState)e.UserState;

            try
            {
                vArgs.Cancelled = e.Cancelled;
                vArgs.Error = e.Error;
                vArgs.UserState = vUserState.Object;

                // Returning inside the try still runs the finally block, so a cancellation or
                // transport error reaches the caller without any parsing.
                if (vArgs.Cancelled || vArgs.Error != null) return;

                try
                {
                    GetParameterXml vGetParameterXml = XmlUtilities.DeserializeFromXml(e.Result, typeof(GetParameterXml)) as GetParameterXml;

                    if (vGetParameterXml.Status.Code != 0) throw new Exception(vGetParameterXml.Status.Description);

                    vArgs.Result = vGetParameterXml.ExtParameter;
                }
                catch (Exception ex)
                {
                    vArgs.Error = ex;
                }
            }
            finally
            {
                // Nothing is invoked when the user state or its delegate is null.
                if (vUserState != null && vUserState.Delegate != null) vUserState.Delegate.Invoke(vArgs);
            }
        }

        /// <summary>
        /// Returns the downloaded profile's raw bytes, and the wrapper is disposed once they are
        /// taken.
        /// </summary>
        public byte[] DownLoadUserToken(String aAfisUserId)
        {
            using (ASWrapper vASWrapper = new ASWrapper(false, false))
            {
                AFISUserProfileResult vProfileResult = vASWrapper.DownLoadUserProfile(aAfisUserId, true);
                return vProfileResult.ProfileData;
            }
        }

        /// <summary>
        /// Reads the static data out of a profile byte array, such as one from DownLoadUserToken or
        /// LoadAfisUserProfileFromFile.
        /// </summary>
        public AFISUserProfile LoadAfisUserProfile(byte[] aUserProfile)
        {
            if (aUserProfile == null) throw new ArgumentNullException("aUserProfile");

            using (ASWrapper vASWrapper = new ASWrapper(false, false))
            {
                return vASWrapper.RetrieveUserProfilePackageStaticData(aUserProfile);
            }
        }

        /// <summary>
        /// Reads the whole file as bytes with no ASWrapper involved.
        /// </summary>
        public byte[] LoadAfisUserProfileFromFile(String aFilename)
        {
            return BRANEREXFile.GetDataArray(aFilename);
        }
    }
}
