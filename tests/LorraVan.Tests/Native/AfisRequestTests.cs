/*
 * Tests AfisRequestMethods on ".ksf" AFIS request files kept in the standard folders of the
 * fixture's location. New starts an open request with a temporary working copy. Save takes the
 * request by ref and files it into a folder, and the tests then read it as an AfisFileRequest.
 * Open, Save, Cancel and Close manage the working copy, and each status setter writes its status
 * to the file at once. The listing tests also run the asynchronous listing through
 * ServerFixture.Wait and check that a second listing is refused while one is running.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using LorraVan.Business;
using LorraVan.Tests.Online;
using Weltadex.PCV.Business.AFIS;
using Xunit;

namespace LorraVan.Tests.Native
{
    /// <summary>AFIS request files (jobs F1-F7, F10, F11) through AfisRequestMethods.</summary>
    public class AfisRequestTests : IClassFixture<TempLocation>
    {
        private readonly TempLocation _t;
        private readonly AfisRequestMethods _methods = new AfisRequestMethods();

        public AfisRequestTests(TempLocation aLocation)
        {
            _t = aLocation;
        }

        /// <summary>A new AFIS request with its required fields, saved into a folder (the location's Fingerprints folder when null).</summary>
        private AfisFileRequest Filed(string aSurname, Folder aFolder)
        {
            // A request from the fixture with its required fields filled and the given surname.
            AFISRequest vRequest = _t.NewAfisRequest(aSurname);
            // A null folder files the request in the Fingerprints folder. After Save the request
            // is still open, which the fingerprint test relies on.
            _methods.Save(ref vRequest, aFolder);
            return (AfisFileRequest)vRequest;
        }

        [Fact]
        public void StartsANewOpenRequestInATemporaryFile()
        {
            AfisFileRequest vRequest = (AfisFileRequest)_methods.New();
            // A new request starts in state New, with a ".ksf" file name, opened, and with its
            // working copy already on disk.
            Assert.Equal(new object[] { AfisRequestState.New, ".ksf", true, true }, new object[] { vRequest.AfisRequestState,
                Path.GetExtension(vRequest.Filename), vRequest.Opened, File.Exists(vRequest.TempFileName) });
            Assert.Equal(36, vRequest.FileIdentifier.Length);
            // Delete removes the temporary file, so the test leaves nothing behind.
            _methods.Delete(vRequest);
        }

        [Fact]
        public void FilesARequestAndLoadsItFromItsFile()
        {
            AfisFileRequest vRequest = Filed("Smith", null);
            Assert.Equal(_t.PathOf(FolderType.FingerPrints), Path.GetDirectoryName(vRequest.Filename));
            AFISRequest vLoaded = _methods.GetAfisRequestFromFile(vRequest.Filename);
            // The first save gives the stored request version 1.
            Assert.Equal(new object[] { "Ann", "Smith", "8001015009087", 1 }, new object[] { vLoaded.FirstNames, vLoaded.Surname, vLoaded.Identifier, vLoaded.Version });
        }

        [Fact]
        public void SavesInPlaceCancelsAndCloses()
        {
            AFISRequest vRequest = Filed("Saved", _t.Folder(FolderType.Outbox));
            string vFileName = vRequest.FilePath, vWorkingCopy = ((AfisFileRequest)vRequest).TempFileName;
            Assert.Equal(_t.PathOf(FolderType.Outbox), Path.GetDirectoryName(vFileName));
            // After reopening, Save with a null folder writes back to the same file. Cancel then
            // drops the unsaved "Unsaved" change and restores the last saved surname.
            _methods.Open(vRequest);
            vRequest.Surname = "Resaved";
            _methods.Save(ref vRequest, null);
            vRequest.Surname = "Unsaved";
            _methods.Cancel(ref vRequest);
            Assert.Equal("Resaved", vRequest.Surname);

            _methods.Close(vRequest);
            // Close removes the working copy and leaves the saved file holding "Resaved".
            Assert.False(File.Exists(vWorkingCopy));
            Assert.Equal("Resaved", _methods.GetAfisRequestFromFile(vFileName).Surname);
        }

        [Fact]
        public void DeletesARequestAndItsWorkingCopy()
        {
            AfisFileRequest vRequest = Filed("Deleted", null);
            _methods.Delete(vRequest);
            // Delete removes the filed request and its working copy.
            Assert.False(File.Exists(vRequest.Filename) || File.Exists(vRequest.TempFileName));
        }

        [Fact]
        public void PointsARequestAtAnotherDirectory()
        {
            AfisFileRequest vRequest = Filed("Moved", null);
            string vOld = vRequest.Filename;
            // ChangePath only points the request at the new directory under the same file name;
            // the file itself is not moved.
            _methods.ChangePath(vRequest, _t.Dir);
            Assert.Equal(Path.Combine(_t.Dir, Path.GetFileName(vOld)), vRequest.Filename);
            Assert.True(File.Exists(vOld));
        }

        [Fact]
        public void ImportsAKsfFileIntoAFolderUnderAFreeName()
        {
            AfisFileRequest vRequest = Filed("Imported", null);
            // The request is closed before it is imported.
            _methods.Close(vRequest);
            Folder vTarget = _t.Folder(FolderType.Attachments);
            _methods.ImportFingerRequest(vRequest.Filename, vTarget);
            // Importing the same file twice gives two files: the second copy gets a different name
            // instead of overwriting the first.
            _methods.ImportFingerRequest(vRequest.Filename, vTarget);
            string[] vFiles = Directory.GetFiles(_t.PathOf(FolderType.Attachments), "*.ksf");
            Assert.Equal(2, vFiles.Length);
            Assert.All(vFiles, f => Assert.Equal("Imported", _methods.GetAfisRequestFromFile(f).Surname));
        }

        [Fact]
        public void ListsAndCountsTheRequestsOfAFolder()
        {
            // The Sent folder is used by this test only, so the count sees just its two requests.
            Folder vFolder = _t.Folder(FolderType.Sent);
            _methods.Close(Filed("First", vFolder));
            _methods.Close(Filed("Second", vFolder));
            Assert.Equal(2, _methods.GetAFISRequestCount(vFolder));
            // Names are sorted before comparing because listing order is not relied on. The
            // asynchronous listing must return the same two requests.
            Assert.Equal(new[] { "First", "Second" }, _methods.GetAFISRequests(vFolder).Select(r => r.Surname).OrderBy(s => s));
            AFISRequestlist vList = (AFISRequestlist)ServerFixture.Wait(s => _methods.GetAFISRequestsAsync(vFolder, s)).Result;
            Assert.Equal(2, vList.Count);
        }

        [Fact]
        public void ARefusedListingWhileBusyLeavesTheRunningOneCalledOnce()
        {
            // This folder is used only here, so the busy listing finds just this one file.
            Folder vFolder = _t.Folder(FolderType.DeletedItems);
            AfisFileRequest vRequest = Filed("Busy", vFolder);
            _methods.Close(vRequest);
            int vCalls = 0;
            ManualResetEvent vDone = new ManualResetEvent(false);
            // The exclusive lock on the only request file is held while both calls are made, so
            // the first listing is still running when the second one is refused with
            // InvalidOperationException.
            using (new FileStream(vRequest.Filename, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                _methods.GetAFISRequestsAsync(vFolder, new AsyncUserState { Delegate = e => { Interlocked.Increment(ref vCalls); vDone.Set(); } });
                Assert.Throws<InvalidOperationException>(() => _methods.GetAFISRequestsAsync(vFolder, new AsyncUserState()));
            }
            // The wait lets the running listing finish after the lock is released. The extra 300
            // ms would catch a second callback, and exactly one callback shows the refused call
            // started nothing.
            Assert.True(vDone.WaitOne(10000));
            Thread.Sleep(300);
            Assert.Equal(1, vCalls);
            // Once the first listing has finished, listing works again and returns the one
            // request.
            Assert.Equal("Busy", ((AFISRequestlist)ServerFixture.Wait(s => _methods.GetAFISRequestsAsync(vFolder, s)).Result).Single().Surname);
        }

        [Fact]
        public void ReadsTheFingerprintOfARequest()
        {
            AfisFileRequest vRequest = Filed("Finger", null);
            // The request is still open after Filed, so the fingerprint can be added, and
            // GetFingerPrint returns the same bytes.
            new AfisRequestData().AddFingerPrint(vRequest, new byte[] { 4, 0, 2 });
            Assert.Equal(new byte[] { 4, 0, 2 }, _methods.GetFingerPrint(vRequest));
        }

        [Fact]
        public void SetsAndStoresEachStatus()
        {
            // Each setter stores its status in the file at once, as the read from disk after every
            // call shows.
            AfisFileRequest vRequest = Filed("Status", null);
            var vSetters = new Tuple<Action<AFISRequest>, AfisRequestStatus>[]
            {
                Tuple.Create<Action<AFISRequest>, AfisRequestStatus>(_methods.SetSending, AfisRequestStatus.Sending),
                Tuple.Create<Action<AFISRequest>, AfisRequestStatus>(_methods.SetTransmitted, AfisRequestStatus.Transmitted),
                Tuple.Create<Action<AFISRequest>, AfisRequestStatus>(_methods.SetSubmitted, AfisRequestStatus.Submitted),
                Tuple.Create<Action<AFISRequest>, AfisRequestStatus>(_methods.SetReady, AfisRequestStatus.Ready),
            };
            foreach (var vSetter in vSetters)
            {
                vSetter.Item1(vRequest);
                Assert.Equal(vSetter.Item2, _methods.GetAfisRequestFromFile(vRequest.Filename).Status);
            }
        }

        [Fact]
        public void RefusesToSaveWithoutRequiredFieldsOrLocation()
        {
            AFISRequest vRequest = _methods.New();
            Exception vError = Assert.Throws<Exception>(() => _methods.Save(ref vRequest, null));
            // The message joins "Required fields missing." and each missing-field message with
            // spaces. Unlike the check on a bare AFISRequest, no date-of-birth message appears.
            Assert.Equal("Required fields missing. First name(s) must be specified Surname must be specified Identifier must be specified", vError.Message);
            vRequest.FirstNames = "Ann";
            vRequest.Surname = "Smith";
            vRequest.Identifier = "1";
            // With the fields filled but no folder given, a new request has nowhere to be saved.
            Assert.Equal("Please specify a file name or location", Assert.Throws<Exception>(() => _methods.Save(ref vRequest, null)).Message);
            // Delete removes the working copy that New created.
            _methods.Delete(vRequest);
        }

        [Fact]
        public void RefusesToEditARequestThatIsNotOpen()
        {
            AfisFileRequest vRequest = Filed("Closed", null);
            _methods.Close(vRequest);
            AFISRequest vRef = vRequest;
            // After Close, saving, adding a fingerprint and displaying the fingerprint are all
            // refused, each with its own message.
            Assert.Equal("No file opened to save", Assert.Throws<Exception>(() => _methods.Save(ref vRef, null)).Message);
            Assert.Equal("Request must be open for adding a fingerprint", Assert.Throws<Exception>(() => new AfisRequestData().AddFingerPrint(vRequest, new byte[1])).Message);
            Assert.Equal("No Fingerprint data found to display", Assert.Throws<Exception>(() => _methods.DisplayCapturedFingerPrintImage(vRequest)).Message);
        }
    }
}
