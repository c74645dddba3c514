/*
 * Runs the fingerprint device layer end to end through AfisRequestMethods, ASWrapper and UserData,
 * filing its results into one TempLocation that all tests in the class share. The Device
 * collection makes these tests run one at a time with every other class that joins it. Codes
 * builds a code table, and NewRequest fills a request with values taken from that table. The
 * wrapper test then checks that the captured package carries the codes rather than the values.
 * Failure paths check that an identity mismatch returns false and that a malformed package raises
 * the device's own error code and message.
 */
using System;
using System.IO;
using LorraVan.Business;
using Weltadex.PCV.Business.AFIS;
using Xunit;

namespace LorraVan.Tests.Native
{
    /// <summary>The fingerprint device library keeps one session per process, so its users run one at a time.</summary>
    [CollectionDefinition("Device")]
    public class DeviceCollection
    {
    }

    /// <summary>Fingerprint capture and display (F8, F9), ASWrapper (F14) and the operator's token (U8).</summary>
    [Collection("Device")]
    public class DeviceTests : IClassFixture<TempLocation>
    {
        private readonly TempLocation _t;
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// methods object while sharing the fixture.
        /// </summary>
        private readonly AfisRequestMethods _methods = new AfisRequestMethods();

        public DeviceTests(TempLocation aLocation)
        {
            _t = aLocation;
        }

        /// <summary>
        /// Every listed property gets two values, "&lt;Property&gt;A" with code "1" and
        /// "&lt;Property&gt;B" with code "2". For example, Gender maps "GenderA" to "1" and
        /// "GenderB" to "2".
        /// </summary>
        private static AfisType Codes()
        {
            AfisType vType = new AfisType();
            foreach (string vProperty in new[] { "IdentifierType", "Gender", "PopulationGroup", "SearchType" })
            {
                AfisAttribute vAttribute = new AfisAttribute { Property = vProperty };
                vAttribute.AttributeValueList.Add(new AfisAttributeValue { Value = vProperty + "A", Code = "1" });
                vAttribute.AttributeValueList.Add(new AfisAttributeValue { Value = vProperty + "B", Code = "2" });
                vType.Attributes.Add(vAttribute);
            }
            return vType;
        }

        /// <summary>
        /// The chosen values translate through Codes to IdentifierType "2", Gender "1",
        /// PopulationGroup "2" and SearchType "1". The read-back assertion in the wrapper test
        /// expects exactly these codes.
        /// </summary>
        private AFISRequest NewRequest()
        {
            AFISRequest vRequest = _t.NewAfisRequest("Smith");
            vRequest.DateOfBirth = new DateTime(1980, 1, 2);
            vRequest.PreviousCharges1 = "Yes";
            vRequest.IdentifierType = "IdentifierTypeB";
            vRequest.Gender = "GenderA";
            vRequest.PopulationGroup = "PopulationGroupB";
            vRequest.SearchType = "SearchTypeA";
            return vRequest;
        }

        [Fact]
        public void CapturesFingerprintsIntoAFiledRequestAndShowsThem()
        {
            // The token is downloaded for the same id that is set as AfisUserId. The refusal test
            // below breaks exactly this match.
            ePcvUser vUser = new ePcvUser { AfisUserId = "op1", AfisToken = new UserData().DownLoadUserToken("op1") };
            AFISRequest vRequest = NewRequest();
            // The request is passed by ref, so FilePath is read from whatever object the call
            // leaves in vRequest.
            Assert.True(_methods.AcquireFingerPrint(vUser, ref vRequest, false, null, Codes()));

            AFISRequest vLoaded = _methods.GetAfisRequestFromFile(vRequest.FilePath);
            Assert.Equal(_t.PathOf(FolderType.FingerPrints), Path.GetDirectoryName(vRequest.FilePath));
            // "Yes" in PreviousCharges1 must come back from the file as PreviousConvictions true.
            // FingerVerified must also be set by the capture.
            Assert.Equal(new object[] { "Smith", true, true }, new object[] { vLoaded.Surname, vLoaded.PreviousConvictions, vLoaded.FingerVerified });
            Assert.True(_methods.GetFingerPrint(vRequest).Length > 0);
            Assert.True(_methods.DisplayCapturedFingerPrintImage(vRequest));
        }

        [Fact]
        public void RunsADeviceSessionThroughTheWrapper()
        {
            AFISRequest vRequest = NewRequest();
            // Long Address1 and ReceiptNumber values go into the capture. Only Address2, asserted
            // empty below, is checked on the way back.
            vRequest.Address1 = new string('a', 45);
            vRequest.ReceiptNumber = new string('r', 25);
            // The using block disposes the wrapper even when an assertion inside fails. This
            // matters because the device keeps one session per process.
            using (ASWrapper vWrapper = new ASWrapper(false, false))
            {
                vWrapper.GetVersion();
                vWrapper.GetMorpho300Version();
                // The same profile bytes are downloaded, loaded into the device and then parsed
                // back, so the user id read from them must still be "op2".
                byte[] vProfile = vWrapper.DownLoadUserProfile("op2", false).ProfileData;
                vWrapper.LoadUserProfile(vProfile);
                Assert.Equal("op2", vWrapper.RetrieveUserProfilePackageStaticData(vProfile).UserID);
                Assert.True(vWrapper.UserSignOn("op2", false));

                AFISSubmittedRequestResult vCapture = vWrapper.OfflineCaptureRequest(vRequest, Codes());
                // The reported size must equal the actual length of the returned package.
                Assert.Equal(vCapture.OfflineFingerSize, vCapture.OfflineFinger.Length);
                Assert.True(vWrapper.DisplayCapturedFingerPrints(vCapture.OfflineFinger));
                AFISRequest vBack = vWrapper.RetrieveOfflineStaticData(vCapture.OfflineFinger);
                // The package stores codes, not values. For example, "IdentifierTypeB" went in and
                // "2" comes back, while names, identifier and date of birth come back unchanged.
                Assert.Equal(new object[] { "Ann", "Smith", "8001015009087", new DateTime(1980, 1, 2), "2", "1", "2", "1" },
                    new object[] { vBack.FirstNames, vBack.Surname, vBack.Identifier, vBack.DateOfBirth, vBack.IdentifierType, vBack.Gender, vBack.PopulationGroup, vBack.SearchType });
                Assert.Equal("", vBack.Address2);
                // A status code of 0 is expected after the successful session, before signing off.
                Assert.Equal(0, vWrapper.GetLastStatusMessage().Code);
                vWrapper.SignOff();
            }
            // The request file is removed only after the wrapper has been disposed.
            _methods.Delete(vRequest);
        }

        [Fact]
        public void LoadsTheOperatorsProfileFromATokenAndFromAFile()
        {
            UserData vUserData = new UserData();
            byte[] vToken = vUserData.DownLoadUserToken("op3");
            string vFile = Path.Combine(_t.Dir, "user.ksd");
            BRANEREXFile.PutData(vFile, vToken);
            Assert.Equal(vToken, vUserData.LoadAfisUserProfileFromFile(vFile));
            AFISUserProfile vProfile = vUserData.LoadAfisUserProfile(vToken);
            Assert.Equal("op3", vProfile.UserID);
            Assert.False(string.IsNullOrEmpty(vProfile.Name + vProfile.Surname));
        }

        [Fact]
        public void RefusesASignOnThatDoesNotMatchTheOfflineProfile()
        {
            // The user id differs from the id the token was downloaded for, so sign-on against the
            // offline profile is expected to fail.
            ePcvUser vUser = new ePcvUser { AfisUserId = "intruder", AfisToken = new UserData().DownLoadUserToken("op4") };
            AFISRequest vRequest = NewRequest();
            Assert.False(_methods.AcquireFingerPrint(vUser, ref vRequest, false, null, Codes()));
            // After the refusal the fingerprint comes back as an empty array rather than null.
            Assert.Empty(_methods.GetFingerPrint(vRequest));
            _methods.Delete(vRequest);
        }

        [Fact]
        public void RaisesTheDevicesErrorForABadPackage()
        {
            using (ASWrapper vWrapper = new ASWrapper(false, false))
            {
                // Ten zero bytes are not a valid package, so the exception must carry code -1 and
                // the device's message text.
                AFISException vError = Assert.Throws<AFISException>(() => vWrapper.DisplayCapturedFingerPrints(new byte[10]));
                Assert.Equal(new object[] { -1, "not an offline data package" }, new object[] { vError.MessageCode, vError.Message });
                Assert.Throws<AFISException>(() => vWrapper.LoadUserProfile(new byte[10]));
                // Assert.Throws matches the exact type, so an empty user id must raise a plain
                // Exception, not a subclass.
                Assert.Throws<Exception>(() => vWrapper.UserSignOn("", false));
            }
        }
    }
}
