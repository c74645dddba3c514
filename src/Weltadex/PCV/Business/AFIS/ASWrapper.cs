using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using LorraVan.Support;

namespace Weltadex.PCV.Business.AFIS
{
    /// <summary>
    /// Wraps the native fingerprint library: the constructor creates its interface and Dispose
    /// destroys it, so one instance should own the native session for its lifetime.
    /// </summary>
    public class ASWrapper : IDisposable
    {
        /// <summary>
        /// Fixed-width ANSI fields laid out in order; the SizeConst values must match the native
        /// record or every later field shifts.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Ts_ASStaticInfo
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string Identifier;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string FirstNames;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string Surname;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string CountryOfBirth;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string DateOfBirth;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string Address1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string Address2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 85)]
            public string PreviousCharges1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 85)]
            public string PreviousCharges2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string FingerPrintsTakenAt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 47)]
            public string ReasonForEnquiry1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 47)]
            public string ReasonForEnquiry2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string BarcodeOrReference;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string ReceiptDetail;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Ts_ASUserProfileStaticInfo
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string UserID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string Name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string Surname;
        }

        /// <summary>
        /// Layout of the static data read back from an offline package; it extends the capture
        /// fields with capture date, user ID and a filler, so it must stay in step with the native
        /// output.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Ts_StaticOfflineInfo
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string Identifier;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string FirstNames;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string Surname;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string CountryOfBirth;
            /// <summary>
            /// Date of birth is read as eight raw characters rather than a terminated string, so
            /// all eight bytes are kept and later parsed as yyyyMMdd.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] DateOfBirth;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string Address1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string Address2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 85)]
            public string PreviousCharges1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 85)]
            public string PreviousCharges2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string FingerPrintsTakenAt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 47)]
            public string ReasonForEnquiry1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 47)]
            public string ReasonForEnquiry2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string BarcodeOrReference;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string ReceiptDetail;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string CaptureDate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string UserID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string Filler;
        }

        // Import the dll's necessary
        [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetDllDirectory(string pathName);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASCreateInterface();

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASDestroyInterface();

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASGetLastMessage(ref int o_ri_LastReturnCode, byte[] o_pb_LastMessage);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASGetVersion();

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASLiveCaptureA(short IdentifierType, short Gender, short PopulationGroup, short SearchType,
            Ts_ASStaticInfo Ts_ASStaticInfo);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int ASRequestResult(bool i_b_ShowProgress, byte* i_pb_Identifier, int i_i_ASHostReference);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASSignOffCurrentUser();

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int ASSignOn(byte* i_pb_UserID, bool i_b_AllowUserIDEdit);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASSetDemoModeOn();

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASSetDemoModeOff();

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASUserSignOn(byte[] i_pb_UserID, bool i_b_AllowUserIDEdit, bool i_b_OnlineSignOn);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int ASOfflineCapture(byte* i_pb_UserID, uint i_ui_ExternalKey, short IdentifierType, 
            short Gender, short PopulationGroup, short SearchType, byte* i_pb_ASStaticInfo, out IntPtr o_ppuc_DataPackage,
            bool i_b_PreviousConvictions);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int ASRetrieveOfflineStaticData(byte* i_puc_DataPackage, int i_i_ASOfflineDataPackageSize,
           out short IdentifierType, out short Gender, out short PopulationGroup, out short SearchType, byte* i_pb_ASStaticInfo);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASDestroyAllocatedMemory(ref IntPtr i_ppuc_MemoryAddressOfBuffer); 
     
        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int ASDownloadUserProfilePackage(byte* i_puc_UserId, out IntPtr o_ppuc_UserProfilePackage,
            out int o_pi_UserProfilePackageSize, bool i_b_ShowProgressScreen);
        
        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASGetDeviceFirmwareVersion(out IntPtr o_ppuc_FirmwareStringBuffer, out int o_i_FirmwareStringBufferSize);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int ASLoadUserProfilePackage(byte* i_puc_UserProfilePackage, int i_i_UserProfilePackageSize);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int ASRetrieveUserProfilePackageStaticData(byte* i_puc_UserProfilePackage, int i_i_UserProfilePackageSize, byte* o_puc_ASUserProfilePackageStatisData);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int ASDisplayOfflineFingerDataEx(byte* i_puc_DataPackage, int i_i_ASOfflineDataPackageSize,
            Int16 i_s_DisplayPass, Int16 i_s_DisplayFail, Int16 i_s_DisplayCancel);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASSetTransPackageSize(Int16 PackageSize);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int ASUpdateAndTransmitOfflineDataPackage(uint i_ui_UploadRequestReference, uint i_ui_IntegratorKey,
            uint i_ui_PublicKey, byte* i_puc_DataPackage, int i_i_ASOfflineDataPackageSize, Int16 i_s_IdentifierType,
            Int16 i_s_Gender, Int16 i_s_PopulationGroup, Int16 i_s_SearchType, byte* i_puc_ASStaticInfo);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASUserInterfaceSwitch(bool i_b_BackgroundPopupMessagesOn);

        private bool _isSignedOn = false;
        private string _offlineUserID = null;

        /// <summary>
        /// Native calls are resolved from the AFISwitch folder beside this assembly, so
        /// SetDllDirectory must run before the first call into ASIntegrationDll.dll.
        /// </summary>
        public ASWrapper(bool demoMode, bool showPopupMessages)
        {
            AssemblySettings settings = new AssemblySettings();
            Assembly me = Assembly.GetExecutingAssembly();
            string folder = Path.Combine(Path.GetDirectoryName(me.Location), "AFISwitch");

            SetDllDirectory(folder);			
			
			// Any non-zero result means no native interface exists, and ThrowLastError cannot be
			// used because the message call needs that interface.
			if (ASCreateInterface() != 0)
                throw new Exception("Could not instantiate an instance of ASIntegrationDll.dll");

            // A failure after the interface exists destroys it again, since no object is returned
            // to be disposed.
            try
            {
                if (demoMode)
                {
                    if (ASSetDemoModeOn() != 0)
                        ThrowLastError();
                }

                // Popup behaviour is set last so it applies after demo mode has been chosen.
                if (ASUserInterfaceSwitch(showPopupMessages) != 0)
                {
                    ThrowLastError();
                    return;
                }
            }
            catch
            {
                ASDestroyInterface();
                throw;
            }
        }

        /// <summary>
        /// Reads the native last code and message and always throws AFISException; callers place it
        /// where they expect control to leave.
        /// </summary>
        private void ThrowLastError()
        {
            int lastReturnCode = 0;

            // The message buffer is 100 bytes and bytes are read up to the first zero, each byte
            // widened to one char, so non-ASCII text will not decode properly.
            int length = 100;
            byte[] lastMessage = new byte[length];

            int ret = ASGetLastMessage(ref lastReturnCode, lastMessage);

            StringBuilder message = new StringBuilder();

            for (int i = 0; i < length; i++)
            {
                if (lastMessage[i] == 0)
                    break;

                message.Append((char)lastMessage[i]);
            }

            throw new AFISException(lastReturnCode, message.ToString());
        }

        /// <summary>
        /// Same read as ThrowLastError but returns the code and text instead of throwing.
        /// </summary>
        public AFISStatusMessage GetLastStatusMessage()
        {
            int lastReturnCode = 0;

            int length = 100;
            byte[] lastMessage = new byte[length];

            int ret = ASGetLastMessage(ref lastReturnCode, lastMessage);

            StringBuilder message = new StringBuilder();

            for (int i = 0; i < length; i++)
            {
                if (lastMessage[i] == 0)
                    break;

                message.Append((char)lastMessage[i]);
            }

            return (new AFISStatusMessage(lastReturnCode, message.ToString()));
        }

        /// <summary>
        /// Returns false on code -60399 rather than throwing; any other negative code throws, and
        /// only success records the user ID used later by OfflineCaptureRequest.
        /// </summary>
        public bool UserSignOn(string userID, bool aOnlineSignon)
        {
            if (userID == null)
                throw new ArgumentNullException("userID");

            if (userID == "")
                throw new Exception("userID must be specified.");

            // The ID goes to the native call as ASCII bytes without a trailing zero.
            byte[] userId = ASCIIEncoding.ASCII.GetBytes(userID);

            int ret = ASUserSignOn(userId, false, aOnlineSignon);
            
            if (ret == -60399)
				return false;
            
            if (ret < 0)
                ThrowLastError();

            _isSignedOn = true;
            _offlineUserID = userID;

			return true;
        }

        /// <summary>
        /// The local flag is cleared before the native call, so it reads signed off even when
        /// sign-off throws.
        /// </summary>
        public void SignOff()
        {
            _isSignedOn = false;

            if (ASSignOffCurrentUser() != 0)
                ThrowLastError();
        }

        public int GetVersion()
        {
            return ASGetVersion();
        }

        /// <summary>
        /// Requires an earlier successful UserSignOn, whose user ID is sent with the capture;
        /// returns null on code -60599, and a positive result is the size of the captured package.
        /// </summary>
        public AFISSubmittedRequestResult OfflineCaptureRequest(AFISRequest request, LorraVan.Business.AfisType aAfisType)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            Ts_ASStaticInfo TSrequest = new Ts_ASStaticInfo();

            TSrequest.Address1 = request.Address1 ?? "";
            TSrequest.Address2 = request.Address2 ?? "";
            TSrequest.BarcodeOrReference = request.BarCodeNumber ?? "";
            TSrequest.CountryOfBirth = request.CountryOfBirth ?? "";
            // ToString never returns null here, so the fallback never applies.
            TSrequest.DateOfBirth = request.DateOfBirth.ToString("yyyyMMdd") ?? "";
            TSrequest.FingerPrintsTakenAt = request.FingerprintsTakenAt ?? "";
            TSrequest.FirstNames = request.FirstNames ?? "";
            TSrequest.Identifier = request.Identifier ?? "";
            TSrequest.PreviousCharges1 = request.PreviousCharges1 ?? "";
            TSrequest.PreviousCharges2 = request.PreviousCharges2 ?? "";
            TSrequest.ReasonForEnquiry1 = request.ReasonForEnquiry1 ?? "";
            TSrequest.ReasonForEnquiry2 = request.ReasonForEnquiry2 ?? "";
            TSrequest.ReceiptDetail = request.ReceiptNumber ?? "";
            TSrequest.Surname = request.Surname ?? "";

            // Each request value is mapped to its numeric code through the AfisType attribute
            // lists; a value not in a list fails here before anything is sent to the device.
            Int16 nIdentifierCode = Convert.ToInt16(aAfisType.Attributes.ByProperty("IdentifierType").AttributeValueList.ByValue(request.IdentifierType).Code);
            Int16 nGenderCode = Convert.ToInt16(aAfisType.Attributes.ByProperty("Gender").AttributeValueList.ByValue(request.Gender).Code);
            Int16 pGroupCode = Convert.ToInt16(aAfisType.Attributes.ByProperty("PopulationGroup").AttributeValueList.ByValue(request.PopulationGroup).Code);
            Int16 searchCode = Convert.ToInt16(aAfisType.Attributes.ByProperty("SearchType").AttributeValueList.ByValue(request.SearchType).Code);

            #region String Create

            
            // Builds the 572-byte image of Ts_ASStaticInfo by hand: each field starts at the
            // running total of the earlier field widths, for example Surname at 20 + 50 = 70 and
            // ReceiptDetail at 552, and 552 + 20 = 572.
            int len = 572;
            byte[] rs = new byte[len];
            int offset = 0;

            // Each character is truncated to one byte and unused bytes stay zero; a value longer
            // than its field is cut at the field's end, and the offset then jumps to the next field
            // start.
            if (TSrequest.Identifier != "")
            {
                string myString = TSrequest.Identifier;
                foreach (char ch in myString)
                {
                    if (offset == 20) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 20;
            }
            else if (TSrequest.Identifier == "")
            {
                offset = 20;
            }

            if (TSrequest.FirstNames != "")
            {
                string myString = TSrequest.FirstNames;
                foreach (char ch in myString)
                {
                    if (offset == 70) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 70;
            }
            else if (TSrequest.FirstNames == "")
            {
                offset = 70;
            }

            if (TSrequest.Surname != "")
            {
                string myString = TSrequest.Surname;
                foreach (char ch in myString)
                {
                    if (offset == 120) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 120;
            }
            else if (TSrequest.Surname == "")
            {
                offset = 120;
            }

            if (TSrequest.CountryOfBirth != "")
            {
                string myString = TSrequest.CountryOfBirth;
                foreach (char ch in myString)
                {
                    if (offset == 150) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 150;
            }
            else if (TSrequest.CountryOfBirth == "")
            {
                offset = 150;
            }

            if (TSrequest.DateOfBirth != "")
            {
                string myString = TSrequest.DateOfBirth;
                foreach (char ch in myString)
                {
                    if (offset == 158) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 158;
            }
            else if (TSrequest.DateOfBirth == "")
            {
                offset = 158;
            }

            if (TSrequest.Address1 != "")
            {
                string myString = TSrequest.Address1;
                foreach (char ch in myString)
                {
                    if (offset == 198) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 198;
            }
            else if (TSrequest.Address1 == "")
            {
                offset = 198;
            }

            if (TSrequest.Address2 != "")
            {
                string myString = TSrequest.Address2;
                foreach (char ch in myString)
                {
                    if (offset == 238) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 238;
            }
            else if (TSrequest.Address2 == "")
            {
                offset = 238;
            }

            if (TSrequest.PreviousCharges1 != "")
            {
                string myString = TSrequest.PreviousCharges1;
                foreach (char ch in myString)
                {
                    if (offset == 323) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 323;
            }
            else if (TSrequest.PreviousCharges1 == "")
            {
                offset = 323;
            }

            if (TSrequest.PreviousCharges2 != "")
            {
                string myString = TSrequest.PreviousCharges2;
                foreach (char ch in myString)
                {
                    if (offset == 408) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 408;
            }
            else if (TSrequest.PreviousCharges2 == "")
            {
                offset = 408;
            }

            if (TSrequest.FingerPrintsTakenAt != "")
            {
                string myString = TSrequest.FingerPrintsTakenAt;
                foreach (char ch in myString)
                {
                    if (offset == 438) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 438;
            }
            else if (TSrequest.FingerPrintsTakenAt == "")
            {
                offset = 438;
            }

            if (TSrequest.ReasonForEnquiry1 != "")
            {
                string myString = TSrequest.ReasonForEnquiry1;
                foreach (char ch in myString)
                {
                    if (offset == 485) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 485;
            }
            else if (TSrequest.ReasonForEnquiry1 == "")
            {
                offset = 485;
            }

            if (TSrequest.ReasonForEnquiry2 != "")
            {
                string myString = TSrequest.ReasonForEnquiry2;
                foreach (char ch in myString)
                {
                    if (offset == 532) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 532;
            }
            else if (TSrequest.ReasonForEnquiry2 == "")
            {
                offset = 532;
            }

            if (TSrequest.BarcodeOrReference != "")
            {
                string myString = TSrequest.BarcodeOrReference;
                foreach (char ch in myString)
                {
                    if (offset == 552) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
                offset = 552;
            }
            else if (TSrequest.BarcodeOrReference == "")
            {
                offset = 552;
            }

            if (TSrequest.ReceiptDetail != "")
            {
                string myString = TSrequest.ReceiptDetail;
                foreach (char ch in myString)
                {
                    if (offset == len) break;
                    rs[offset] = (byte)ch;
                    offset++;
                }
            }
            else if (TSrequest.ReceiptDetail == "")
            {
            }
            
            #endregion

            // Captures are filed under the user of the last successful sign-on.
            byte[] uSerId = ASCIIEncoding.ASCII.GetBytes(_offlineUserID);

            IntPtr ppuc_aOb;
            int ret;

            unsafe
            {
                fixed (byte* pubid = uSerId)
                {
                    fixed (byte* pasinfo = rs)
                    {
                        // The package pointer is read only after the result is checked: -60599
                        // returns null and any result up to zero throws.
                        ret = ASOfflineCapture(pubid, 32768, nIdentifierCode, nGenderCode,
                                    pGroupCode, searchCode, pasinfo, out ppuc_aOb, request.PreviousConvictions);

                        if (ret == -60599)
                            return null;

                        if (ret <= 0)
                            ThrowLastError();

                        AFISSubmittedRequestResult requestResult = new AFISSubmittedRequestResult(ret, request.Identifier);

                        requestResult.OfflineFingerSize = ret;
                        requestResult.OfflineFinger = new byte[ret];

                        // The native package is copied into managed memory of exactly ret bytes
                        // and then released.
                        Marshal.Copy(ppuc_aOb, requestResult.OfflineFinger, 0, ret);
                        ASDestroyAllocatedMemory(ref ppuc_aOb);

                        return requestResult;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null on code -60599. The four coded values come back as their numeric codes as
        /// text, not as the names OfflineCaptureRequest accepted.
        /// </summary>
        public AFISRequest RetrieveOfflineStaticData(byte[] aDataPackage)
        {
            if (aDataPackage == null)
                throw new ArgumentNullException("request");

            Int16 identifierType;
            Int16 gender;
            Int16 populationGroup;
            Int16 searchType;

            // The 650-byte buffer is large enough for the Ts_StaticOfflineInfo layout the native
            // call fills and the marshaller then reads.
            byte[] pbasinfo = new byte[650];

            unsafe
            {
                fixed (byte* pdatapackage = aDataPackage)
                {
                    fixed (byte* ppbasinfo = pbasinfo)
                    {
                        int ret = ASRetrieveOfflineStaticData(pdatapackage, aDataPackage.Length, 
                                    out identifierType, out gender, out populationGroup, out searchType, ppbasinfo);

                        if (ret == -60599)
                            return null;

                        if (ret < 0)
                            ThrowLastError();

                        IntPtr ptr = new IntPtr(ppbasinfo);

                        Ts_StaticOfflineInfo tSrequest = (Ts_StaticOfflineInfo)Marshal.PtrToStructure(ptr, typeof(Ts_StaticOfflineInfo));

                        AFISRequest request = new AFISRequest();

                        request.Address1 = tSrequest.Address1;
                        request.Address2 = tSrequest.Address2;
                        request.BarCodeNumber = tSrequest.BarcodeOrReference;
                        request.CountryOfBirth = tSrequest.CountryOfBirth;

                        string s = new string(tSrequest.DateOfBirth);
                        // Throws FormatException unless the stored date is exactly eight digits in
                        // yyyyMMdd form.
                        request.DateOfBirth = DateTime.ParseExact(s, "yyyyMMdd", null);

                        request.FingerprintsTakenAt = tSrequest.FingerPrintsTakenAt;
                        request.FirstNames = tSrequest.FirstNames;
                        request.Gender = gender.ToString();
                        request.Identifier = tSrequest.Identifier;
                        request.IdentifierType = identifierType.ToString();
                        request.PopulationGroup = populationGroup.ToString();
                        request.PreviousCharges1 = tSrequest.PreviousCharges1;
                        request.PreviousCharges2 = tSrequest.PreviousCharges2;
                        request.ReasonForEnquiry1 = tSrequest.ReasonForEnquiry1;
                        request.ReasonForEnquiry2 = tSrequest.ReasonForEnquiry2;
                        request.ReceiptNumber = tSrequest.ReceiptDetail;
                        request.SearchType = searchType.ToString();
                        request.Surname = tSrequest.Surname;

                        return request;
                    }
                }
            }
        }

        /// <summary>
        /// Downloads an operator's profile package; the returned bytes can be passed to
        /// LoadUserProfile or RetrieveUserProfilePackageStaticData.
        /// </summary>
        public AFISUserProfileResult DownLoadUserProfile(string aAfisUserId, bool aShowProgress)
        {
            byte[] uSerId = ASCIIEncoding.ASCII.GetBytes(aAfisUserId);

            IntPtr ppucUserProfilePackage;
            int pi_UserProfilePackageSize = 0;

            unsafe
            {
                fixed (byte* UserId = uSerId)
                {                    
                   int ret = ASDownloadUserProfilePackage(UserId, out ppucUserProfilePackage, out pi_UserProfilePackageSize, aShowProgress);

                   if (ret < 0)
                    ThrowLastError();

                    // The buffer length comes from the size the native call reports, so the copy
                    // matches the package exactly.
                    byte[] profile = new byte[pi_UserProfilePackageSize];

                    Marshal.Copy(ppucUserProfilePackage, profile, 0, pi_UserProfilePackageSize);
                    ASDestroyAllocatedMemory(ref ppucUserProfilePackage);

                    AFISUserProfileResult profileResult = new AFISUserProfileResult(profile, pi_UserProfilePackageSize);

                    return profileResult;
                }
            }
        }

        /// <summary>
        /// Reads the device firmware string as UTF-8 using the length the library reports.
        /// </summary>
        public string GetMorpho300Version()
        {
            IntPtr ppucFirmwareStringBuffer;
            int pi_FirmwareStringBufferSize = 0;

            int ret = ASGetDeviceFirmwareVersion(out ppucFirmwareStringBuffer, out pi_FirmwareStringBufferSize);

            if (ret < 0)
                ThrowLastError();

            byte[] fbfr = new byte[pi_FirmwareStringBufferSize];

            Marshal.Copy(ppucFirmwareStringBuffer, fbfr, 0, pi_FirmwareStringBufferSize);
            ASDestroyAllocatedMemory(ref ppucFirmwareStringBuffer);

            UTF8Encoding utf8 = new UTF8Encoding();
            return utf8.GetString(fbfr);
        }

        /// <summary>
        /// Loads a profile package into the library; a negative result throws.
        /// </summary>
        public void LoadUserProfile(byte[] aUserProfile)
        {
            unsafe
            {
                fixed (byte* apb = aUserProfile)
                {
                    int ret = ASLoadUserProfilePackage(apb, aUserProfile.Length);

                    if (ret < 0)
                        ThrowLastError();
                }
            }
        }

        public AFISUserProfile RetrieveUserProfilePackageStaticData(byte[] aDataPackage)
        {
            if (aDataPackage == null)
                throw new ArgumentNullException("aDataPackage");

            // Sixty bytes hold three 20-character fields, matching Ts_ASUserProfileStaticInfo.
            byte[] outputBuffer = new byte[60];            

            unsafe
            {
                fixed (byte* pdatapackage = aDataPackage)
                {
                    fixed (byte* poutputBuffer = outputBuffer)
                    {
                        int ret = ASRetrieveUserProfilePackageStaticData(pdatapackage, aDataPackage.Length, poutputBuffer);

                        if (ret < 0)
                            ThrowLastError();

                        IntPtr ptr = new IntPtr(poutputBuffer);

                        Ts_ASUserProfileStaticInfo tSrequest = (Ts_ASUserProfileStaticInfo)Marshal.PtrToStructure(ptr, typeof(Ts_ASUserProfileStaticInfo));

                        AFISUserProfile result = new AFISUserProfile() { UserID = tSrequest.UserID, Name = tSrequest.Name, Surname = tSrequest.Surname };

                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the captured prints with the pass, fail and cancel options all set to zero;
        /// returns true when the result is 0 or 1, and negative results throw.
        /// </summary>
        public bool DisplayCapturedFingerPrints(byte[] aDataPackage)
        {
            if (aDataPackage == null)
                throw new ArgumentNullException("aDataPackage");

            unsafe
            {
                fixed (byte* pdatapackage = aDataPackage)
                {
                    int ret = ASDisplayOfflineFingerDataEx(pdatapackage, aDataPackage.Length, 0, 0, 0);

                    if (ret < 0)
                        ThrowLastError();

                    return (ret == 1 || ret == 0);
                }
            }
        }

        /// <summary>
        /// Ends the native session created in the constructor; its result code is ignored.
        /// </summary>
        public void Dispose()
        {
            ASDestroyInterface();    
        }
    }
}
