/*
 * Wraps the native library ASIntegrationDll.dll, loaded from an AFISwitch folder beside this
 * assembly, and turns its integer return codes into .NET results or AFISException. The constructor
 * creates the native interface and Dispose destroys it, so every other call belongs between them.
 * UserSignOn stores the user ID that OfflineCaptureRequest later passes to the native capture, so
 * a sign-on must come first. Data crosses the boundary as pinned byte arrays laid out like the Ts_
 * structs. Buffers the library allocates are copied into managed arrays and then released with
 * ASDestroyAllocatedMemory. On failure most methods read the library's last code and message
 * through ThrowLastError.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using LorraVan.Support;

namespace Weltadex.PCV.Business.AFIS
{
    public class ASWrapper : IDisposable
    {
        /// <summary>
        /// The field sizes add up to 572 bytes, the same length and field order that
        /// OfflineCaptureRequest packs by hand into a byte array. Among the imports, only
        /// ASLiveCaptureA takes this struct directly.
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

        /// <summary>
        /// Three 20-byte text fields, 60 bytes in all, matching the output buffer that
        /// RetrieveUserProfilePackageStaticData gives the library and then reads back as this
        /// struct.
        /// </summary>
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
        /// Its sizes sum to 650, the buffer size used by RetrieveOfflineStaticData. The first 572
        /// bytes follow the Ts_ASStaticInfo layout, and CaptureDate, UserID and Filler come after
        /// them.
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
            /// An 8-element char array, not a string. RetrieveOfflineStaticData turns all eight
            /// characters into a string and parses it as yyyyMMdd.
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

        /// <summary>
        /// P/Invoke resolves this DLL at the first call, not when the class loads, which lets the
        /// constructor set the DLL search folder before ASCreateInterface runs.
        /// </summary>
        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASCreateInterface();

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int ASDestroyInterface();

        /// <summary>
        /// Fills a caller-supplied byte array. ThrowLastError and GetLastStatusMessage both pass
        /// 100 bytes.
        /// </summary>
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

        /// <summary>
        /// OfflineCaptureRequest treats a positive return as the byte size of the package the
        /// library allocates at o_ppuc_DataPackage. It copies that package and then releases it.
        /// </summary>
        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int ASOfflineCapture(byte* i_pb_UserID, uint i_ui_ExternalKey, short IdentifierType, 
            short Gender, short PopulationGroup, short SearchType, byte* i_pb_ASStaticInfo, out IntPtr o_ppuc_DataPackage,
            bool i_b_PreviousConvictions);

        [DllImport("ASIntegrationDll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int ASRetrieveOfflineStaticData(byte* i_puc_DataPackage, int i_i_ASOfflineDataPackageSize,
           out short IdentifierType, out short Gender, out short PopulationGroup, out short SearchType, byte* i_pb_ASStaticInfo);

        /// <summary>
        /// Takes the pointer by reference. Each method that receives a library-allocated buffer
        /// passes it here after copying the buffer out.
        /// </summary>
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
        static extern unsafe int ASRetrieveUserProfilePackageStaticData(byte* i_puc_UserProfilePackage, int i_i_UserProfilePackageSize, byte* o_puc_ASUserProfilePackageStaticData);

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

        /// <summary>
        /// Set true by a successful UserSignOn. SignOff sets it false even when the native sign-off
        /// then fails.
        /// </summary>
        private bool _isSignedOn = false;
        /// <summary>
        /// The user ID from the last successful UserSignOn, encoded by OfflineCaptureRequest for
        /// ASOfflineCapture. While it is still null, ASCII.GetBytes there throws
        /// ArgumentNullException. SignOff leaves it set.
        /// </summary>
        private string _offlineUserID = null;

        /// <summary>
        /// Returns only after the native interface exists and, when requested, demo mode and the
        /// popup switch are applied. A demoMode of false leaves demo mode as the library has it,
        /// because ASSetDemoModeOff is not called.
        /// </summary>
        public ASWrapper(bool demoMode, bool showPopupMessages)
        {
            AssemblySettings settings = new AssemblySettings();
            Assembly me = Assembly.GetExecutingAssembly();
            // The folder is AFISwitch next to the executing assembly's file; for example,
            // ...\bin\X.dll gives ...\bin\AFISwitch.
            string folder = Path.Combine(Path.GetDirectoryName(me.Location), "AFISwitch");

            // Must run before the first ASIntegrationDll call so that the Windows loader also
            // searches this folder when it resolves the DLL.
            SetDllDirectory(folder);			
			
			// Any non-zero result is a failure here. No interface exists yet, so there is nothing
			// to destroy, and a plain Exception is thrown rather than AFISException.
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

                // Passes showPopupMessages straight through. Any non-zero result raises an
                // AFISException through ThrowLastError, which the catch below handles.
                if (ASUserInterfaceSwitch(showPopupMessages) != 0)
                {
                    ThrowLastError();
                    return;
                }
            }
            catch
            {
                // Undoes ASCreateInterface when demo mode or the popup switch fails, then rethrows
                // the original exception unchanged.
                ASDestroyInterface();
                throw;
            }
        }

        /// <summary>
        /// Reads the library's last return code and message and always throws them as an
        /// AFISException. Callers use it as their failure branch after a bad return code.
        /// </summary>
        private void ThrowLastError()
        {
            int lastReturnCode = 0;

            // The message buffer has a fixed size of 100 bytes, and the text is read from it one
            // byte per character.
            int length = 100;
            byte[] lastMessage = new byte[length];

            ASGetLastMessage(ref lastReturnCode, lastMessage);

            StringBuilder message = new StringBuilder();

            for (int i = 0; i < length; i++)
            {
                // Stops at the first zero byte: the bytes 'E','r','r',0 give "Err". A buffer with
                // no zero byte yields all 100 characters.
                if (lastMessage[i] == 0)
                    break;

                // Each byte becomes the char of the same value, so a byte above 127 such as 0xE9
                // becomes the Latin-1 character 'é'.
                message.Append((char)lastMessage[i]);
            }

            throw new AFISException(lastReturnCode, message.ToString());
        }

        /// <summary>
        /// Decodes the message the same way ThrowLastError does, but returns the code and text as
        /// an AFISStatusMessage instead of throwing. A caller can therefore inspect the library's
        /// last state without an exception.
        /// </summary>
        public AFISStatusMessage GetLastStatusMessage()
        {
            int lastReturnCode = 0;

            int length = 100;
            byte[] lastMessage = new byte[length];

            ASGetLastMessage(ref lastReturnCode, lastMessage);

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
        /// Returns true and records userID on success. Returns false for the single code -60399 and
        /// throws AFISException for any other negative result; zero and positive results count as
        /// success. False is always passed for i_b_AllowUserIDEdit.
        /// </summary>
        public bool UserSignOn(string userID, bool aOnlineSignon)
        {
            if (userID == null)
                throw new ArgumentNullException("userID");

            if (userID == "")
                throw new Exception("userID must be specified.");

            // ASCII encoding replaces characters outside 0 to 127 with '?' and adds no terminating
            // zero byte.
            byte[] userIdBytes = ASCIIEncoding.ASCII.GetBytes(userID);

            int ret = ASUserSignOn(userIdBytes, false, aOnlineSignon);
            
            if (ret == -60399)
				return false;
            
            if (ret < 0)
                ThrowLastError();

            _isSignedOn = true;
            _offlineUserID = userID;

			return true;
        }

        /// <summary>
        /// The flag is cleared before the native call, so it reads false even if ThrowLastError
        /// throws. Any non-zero result counts as failure here, unlike the &lt; 0 checks used
        /// elsewhere.
        /// </summary>
        public void SignOff()
        {
            _isSignedOn = false;

            if (ASSignOffCurrentUser() != 0)
                ThrowLastError();
        }

        /// <summary>
        /// Returns the library's integer result unchanged, with no error check.
        /// </summary>
        public int GetVersion()
        {
            return ASGetVersion();
        }

        /// <summary>
        /// Packs the request into the 572-byte static-info layout, maps its text attributes to
        /// codes through aAfisType, and runs ASOfflineCapture for the signed-on user. Returns null
        /// for code -60599 and throws for zero or negative results. Otherwise it returns a copy of
        /// the package the library produced, whose length is the positive return value.
        /// </summary>
        public AFISSubmittedRequestResult OfflineCaptureRequest(AFISRequest request, LorraVan.Business.AfisType aAfisType)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            // The struct only stages the values, with nulls replaced by empty strings. It is never
            // marshalled here; the bytes sent to the library are built by hand below.
            Ts_ASStaticInfo staticInfo = new Ts_ASStaticInfo();

            staticInfo.Address1 = request.Address1 ?? "";
            staticInfo.Address2 = request.Address2 ?? "";
            staticInfo.BarcodeOrReference = request.BarCodeNumber ?? "";
            staticInfo.CountryOfBirth = request.CountryOfBirth ?? "";
            // Formats the date as eight digits; for example, 31 January 1980 gives "19800131",
            // which exactly fills the 8-byte date field at offsets 150 to 157.
            staticInfo.DateOfBirth = request.DateOfBirth.ToString("yyyyMMdd") ?? "";
            staticInfo.FingerPrintsTakenAt = request.FingerprintsTakenAt ?? "";
            staticInfo.FirstNames = request.FirstNames ?? "";
            staticInfo.Identifier = request.Identifier ?? "";
            staticInfo.PreviousCharges1 = request.PreviousCharges1 ?? "";
            staticInfo.PreviousCharges2 = request.PreviousCharges2 ?? "";
            staticInfo.ReasonForEnquiry1 = request.ReasonForEnquiry1 ?? "";
            staticInfo.ReasonForEnquiry2 = request.ReasonForEnquiry2 ?? "";
            staticInfo.ReceiptDetail = request.ReceiptNumber ?? "";
            staticInfo.Surname = request.Surname ?? "";

            // Each lookup finds the attribute by property name in aAfisType, picks the entry whose
            // value matches the request's text, and converts that entry's Code to Int16.
            // Convert.ToInt16 throws when the code is not a number between -32768 and 32767.
            Int16 identifierCode = Convert.ToInt16(aAfisType.Attributes.ByProperty("IdentifierType").AttributeValueList.ByValue(request.IdentifierType).Code);
            Int16 genderCode = Convert.ToInt16(aAfisType.Attributes.ByProperty("Gender").AttributeValueList.ByValue(request.Gender).Code);
            Int16 populationGroupCode = Convert.ToInt16(aAfisType.Attributes.ByProperty("PopulationGroup").AttributeValueList.ByValue(request.PopulationGroup).Code);
            Int16 searchCode = Convert.ToInt16(aAfisType.Attributes.ByProperty("SearchType").AttributeValueList.ByValue(request.SearchType).Code);

            #region String Create

            
            // 572 is the sum of the Ts_ASStaticInfo field sizes. The running totals 20, 70, 120,
            // 150, 158, 198, 238, 323, 408, 438, 485, 532, 552 and 572 are the field ends used as
            // stop points below.
            int staticInfoSize = 572;
            byte[] staticInfoBytes = new byte[staticInfoSize];
            int offset = 0;

            // Each character is truncated to one byte and unused bytes stay zero; a value longer
            // than its field is cut at the field's end, and the offset then jumps to the next field
            // start.
            if (staticInfo.Identifier != "")
            {
                string value = staticInfo.Identifier;
                foreach (char ch in value)
                {
                    // A 25-character identifier writes bytes 0 to 19 and stops here. "AB12" writes
                    // bytes 0 to 3 and leaves bytes 4 to 19 zero. A value that fills its field
                    // leaves no zero byte inside that field.
                    if (offset == 20) break;
                    // The cast keeps only the low 8 bits: 'é' becomes 0xE9, while a character
                    // above U+00FF loses its high byte.
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 20;
            }
            else if (staticInfo.Identifier == "")
            {
                // An empty value still moves the offset to the field end, so each later field
                // starts at its fixed position.
                offset = 20;
            }

            if (staticInfo.FirstNames != "")
            {
                string value = staticInfo.FirstNames;
                foreach (char ch in value)
                {
                    if (offset == 70) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 70;
            }
            else if (staticInfo.FirstNames == "")
            {
                offset = 70;
            }

            if (staticInfo.Surname != "")
            {
                string value = staticInfo.Surname;
                foreach (char ch in value)
                {
                    if (offset == 120) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 120;
            }
            else if (staticInfo.Surname == "")
            {
                offset = 120;
            }

            if (staticInfo.CountryOfBirth != "")
            {
                string value = staticInfo.CountryOfBirth;
                foreach (char ch in value)
                {
                    if (offset == 150) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 150;
            }
            else if (staticInfo.CountryOfBirth == "")
            {
                offset = 150;
            }

            if (staticInfo.DateOfBirth != "")
            {
                string value = staticInfo.DateOfBirth;
                foreach (char ch in value)
                {
                    // The date field holds 8 bytes, so the yyyyMMdd digits fill it exactly.
                    if (offset == 158) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 158;
            }
            else if (staticInfo.DateOfBirth == "")
            {
                offset = 158;
            }

            if (staticInfo.Address1 != "")
            {
                string value = staticInfo.Address1;
                foreach (char ch in value)
                {
                    if (offset == 198) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 198;
            }
            else if (staticInfo.Address1 == "")
            {
                offset = 198;
            }

            if (staticInfo.Address2 != "")
            {
                string value = staticInfo.Address2;
                foreach (char ch in value)
                {
                    if (offset == 238) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 238;
            }
            else if (staticInfo.Address2 == "")
            {
                offset = 238;
            }

            if (staticInfo.PreviousCharges1 != "")
            {
                string value = staticInfo.PreviousCharges1;
                foreach (char ch in value)
                {
                    if (offset == 323) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 323;
            }
            else if (staticInfo.PreviousCharges1 == "")
            {
                offset = 323;
            }

            if (staticInfo.PreviousCharges2 != "")
            {
                string value = staticInfo.PreviousCharges2;
                foreach (char ch in value)
                {
                    if (offset == 408) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 408;
            }
            else if (staticInfo.PreviousCharges2 == "")
            {
                offset = 408;
            }

            if (staticInfo.FingerPrintsTakenAt != "")
            {
                string value = staticInfo.FingerPrintsTakenAt;
                foreach (char ch in value)
                {
                    if (offset == 438) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 438;
            }
            else if (staticInfo.FingerPrintsTakenAt == "")
            {
                offset = 438;
            }

            if (staticInfo.ReasonForEnquiry1 != "")
            {
                string value = staticInfo.ReasonForEnquiry1;
                foreach (char ch in value)
                {
                    if (offset == 485) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 485;
            }
            else if (staticInfo.ReasonForEnquiry1 == "")
            {
                offset = 485;
            }

            if (staticInfo.ReasonForEnquiry2 != "")
            {
                string value = staticInfo.ReasonForEnquiry2;
                foreach (char ch in value)
                {
                    if (offset == 532) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 532;
            }
            else if (staticInfo.ReasonForEnquiry2 == "")
            {
                offset = 532;
            }

            if (staticInfo.BarcodeOrReference != "")
            {
                string value = staticInfo.BarcodeOrReference;
                foreach (char ch in value)
                {
                    if (offset == 552) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
                offset = 552;
            }
            else if (staticInfo.BarcodeOrReference == "")
            {
                offset = 552;
            }

            if (staticInfo.ReceiptDetail != "")
            {
                string value = staticInfo.ReceiptDetail;
                foreach (char ch in value)
                {
                    // This is the last field and ends at staticInfoSize, so no offset jump follows
                    // it.
                    if (offset == staticInfoSize) break;
                    staticInfoBytes[offset] = (byte)ch;
                    offset++;
                }
            }
            else if (staticInfo.ReceiptDetail == "")
            {
            }
            
            #endregion

            byte[] userIdBytes = ASCIIEncoding.ASCII.GetBytes(_offlineUserID);

            IntPtr dataPackage;
            int ret;

            unsafe
            {
                // Both arrays stay pinned until the native call returns, so the garbage collector
                // cannot move them while the library reads through the pointers.
                fixed (byte* pUserId = userIdBytes)
                {
                    fixed (byte* pStaticInfo = staticInfoBytes)
                    {
                        ret = ASOfflineCapture(pUserId, 32768, identifierCode, genderCode,
                                    populationGroupCode, searchCode, pStaticInfo, out dataPackage, request.PreviousConvictions);

                        // Code -60599 becomes a null result rather than an exception, and in that
                        // case no package is copied or released.
                        if (ret == -60599)
                            return null;

                        // Zero counts as failure here as well. Past this point ret is positive and
                        // is taken as the package's byte count.
                        if (ret <= 0)
                            ThrowLastError();

                        // ret is passed both as the first constructor argument and as
                        // OfflineFingerSize; for example, a ret of 4096 gives a 4096-byte
                        // OfflineFinger.
                        AFISSubmittedRequestResult requestResult = new AFISSubmittedRequestResult(ret, request.Identifier);

                        requestResult.OfflineFingerSize = ret;
                        requestResult.OfflineFinger = new byte[ret];

                        // The native package is copied into managed memory of exactly ret bytes
                        // and then released.
                        Marshal.Copy(dataPackage, requestResult.OfflineFinger, 0, ret);
                        ASDestroyAllocatedMemory(ref dataPackage);

                        return requestResult;
                    }
                }
            }
        }

        /// <summary>
        /// Unpacks a stored package into four codes and a 650-byte static block. The block is read
        /// as Ts_StaticOfflineInfo and copied into a new AFISRequest. Returns null for code -60599
        /// and throws for other negative codes. Gender, IdentifierType, PopulationGroup and
        /// SearchType receive the numeric codes as decimal strings (2 becomes "2"), not the text
        /// values that OfflineCaptureRequest mapped from.
        /// </summary>
        public AFISRequest RetrieveOfflineStaticData(byte[] aDataPackage)
        {
            if (aDataPackage == null)
                throw new ArgumentNullException("request");

            Int16 identifierType;
            Int16 gender;
            Int16 populationGroup;
            Int16 searchType;

            // 650 bytes is the summed field size of Ts_StaticOfflineInfo, so PtrToStructure reads
            // only within this buffer.
            byte[] staticInfoBuffer = new byte[650];

            unsafe
            {
                fixed (byte* pdatapackage = aDataPackage)
                {
                    fixed (byte* pStaticInfoBuffer = staticInfoBuffer)
                    {
                        int ret = ASRetrieveOfflineStaticData(pdatapackage, aDataPackage.Length, 
                                    out identifierType, out gender, out populationGroup, out searchType, pStaticInfoBuffer);

                        if (ret == -60599)
                            return null;

                        if (ret < 0)
                            ThrowLastError();

                        IntPtr ptr = new IntPtr(pStaticInfoBuffer);

                        // Runs while the buffer is still pinned, so the pointer built from it
                        // stays valid for the read.
                        Ts_StaticOfflineInfo staticInfo = (Ts_StaticOfflineInfo)Marshal.PtrToStructure(ptr, typeof(Ts_StaticOfflineInfo));

                        AFISRequest request = new AFISRequest();

                        request.Address1 = staticInfo.Address1;
                        request.Address2 = staticInfo.Address2;
                        request.BarCodeNumber = staticInfo.BarcodeOrReference;
                        request.CountryOfBirth = staticInfo.CountryOfBirth;

                        string dateOfBirth = new string(staticInfo.DateOfBirth);
                        // The eight characters must be yyyyMMdd digits: "19800131" parses to 31
                        // January 1980, while a blank or malformed date makes ParseExact throw
                        // FormatException.
                        request.DateOfBirth = DateTime.ParseExact(dateOfBirth, "yyyyMMdd", null);

                        request.FingerprintsTakenAt = staticInfo.FingerPrintsTakenAt;
                        request.FirstNames = staticInfo.FirstNames;
                        request.Gender = gender.ToString();
                        request.Identifier = staticInfo.Identifier;
                        request.IdentifierType = identifierType.ToString();
                        request.PopulationGroup = populationGroup.ToString();
                        request.PreviousCharges1 = staticInfo.PreviousCharges1;
                        request.PreviousCharges2 = staticInfo.PreviousCharges2;
                        request.ReasonForEnquiry1 = staticInfo.ReasonForEnquiry1;
                        request.ReasonForEnquiry2 = staticInfo.ReasonForEnquiry2;
                        request.ReceiptNumber = staticInfo.ReceiptDetail;
                        request.SearchType = searchType.ToString();
                        request.Surname = staticInfo.Surname;

                        return request;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the library for the profile package of aAfisUserId and copies profilePackageSize
        /// bytes into a managed array. It then frees the native buffer and returns the array with
        /// its size. Negative codes throw; zero and positive results count as success.
        /// </summary>
        public AFISUserProfileResult DownLoadUserProfile(string aAfisUserId, bool aShowProgress)
        {
            byte[] userIdBytes = ASCIIEncoding.ASCII.GetBytes(aAfisUserId);

            IntPtr profilePackage;
            int profilePackageSize;

            unsafe
            {
                fixed (byte* pUserId = userIdBytes)
                {                    
                   int ret = ASDownloadUserProfilePackage(pUserId, out profilePackage, out profilePackageSize, aShowProgress);

                   if (ret < 0)
                    ThrowLastError();

                    // The size reported by the library sets the array length, and exactly that
                    // many bytes are copied.
                    byte[] profile = new byte[profilePackageSize];

                    Marshal.Copy(profilePackage, profile, 0, profilePackageSize);
                    ASDestroyAllocatedMemory(ref profilePackage);

                    return new AFISUserProfileResult(profile, profilePackageSize);
                }
            }
        }

        /// <summary>
        /// Reads the device firmware text from a library-allocated buffer, frees the buffer and
        /// decodes the bytes as UTF-8. Any zero byte inside the reported size stays in the returned
        /// string.
        /// </summary>
        public string GetMorpho300Version()
        {
            IntPtr firmwareBuffer;
            int firmwareBufferSize;

            int ret = ASGetDeviceFirmwareVersion(out firmwareBuffer, out firmwareBufferSize);

            if (ret < 0)
                ThrowLastError();

            byte[] firmwareBytes = new byte[firmwareBufferSize];

            Marshal.Copy(firmwareBuffer, firmwareBytes, 0, firmwareBufferSize);
            ASDestroyAllocatedMemory(ref firmwareBuffer);

            return new UTF8Encoding().GetString(firmwareBytes);
        }

        /// <summary>
        /// Passes the whole array and its length to the library. Only negative codes throw.
        /// </summary>
        public void LoadUserProfile(byte[] aUserProfile)
        {
            unsafe
            {
                fixed (byte* pUserProfile = aUserProfile)
                {
                    int ret = ASLoadUserProfilePackage(pUserProfile, aUserProfile.Length);

                    if (ret < 0)
                        ThrowLastError();
                }
            }
        }

        /// <summary>
        /// The library writes the package's user data into a 60-byte buffer of three 20-byte
        /// fields. That buffer is then read back as Ts_ASUserProfileStaticInfo while it is still
        /// pinned.
        /// </summary>
        public AFISUserProfile RetrieveUserProfilePackageStaticData(byte[] aDataPackage)
        {
            if (aDataPackage == null)
                throw new ArgumentNullException("aDataPackage");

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

                        Ts_ASUserProfileStaticInfo profileInfo = (Ts_ASUserProfileStaticInfo)Marshal.PtrToStructure(ptr, typeof(Ts_ASUserProfileStaticInfo));

                        return new AFISUserProfile() { UserID = profileInfo.UserID, Name = profileInfo.Name, Surname = profileInfo.Surname };
                    }
                }
            }
        }

        /// <summary>
        /// Shows the package with all three display flags set to 0. Negative codes throw. Returns
        /// true for 0 or 1 and false for any other non-negative code, such as 2.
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
        /// Destroys the native interface created by the constructor, without checking its return
        /// code.
        /// </summary>
        public void Dispose()
        {
            ASDestroyInterface();    
        }
    }
}
