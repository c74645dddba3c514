/*
 * Exercises RequestData and the static BRANEREXFile calls on request container files inside a
 * per-class TempLocation. A request starts open, with both its file and a temporary working copy
 * present. SaveNewRequest files it into the location's Draft folder. Save, Cancel, Close, Open,
 * Unlock, Clone and Delete then move it between open and closed states. Edits such as adding
 * documents or fingerprints need the request open, and cloning needs it closed; the refusal tests
 * check the exact exception messages for each. Native errors surface as BRANEREXException carrying
 * the library's text.
 */
using System;
using System.IO;
using System.Linq;
using LorraVan.Business;
using LorraVan.Tests.Online;
using Weltadex.PCV.Business.AFIS;
using Xunit;

namespace LorraVan.Tests.Native
{
    /// <summary>Requests in local container files (jobs L1-L14) through RequestData and BRANEREXFile.</summary>
    public class RequestTests : IClassFixture<TempLocation>
    {
        private readonly TempLocation _t;
        private readonly RequestData _data = new RequestData();

        public RequestTests(TempLocation aLocation)
        {
            _t = aLocation;
        }

        /// <summary>A new request, filed into the location's Draft folder and left open (its first working copy stays in the temp folder).</summary>
        private FileRequest NewInDraft(string aSurname)
        {
            // The "N" GUID format gives 32 hex digits with no hyphens, so each call creates a
            // distinct file in the fixture folder.
            Request vRequest = _data.CreateFileRequest(Path.Combine(_t.Dir, Guid.NewGuid().ToString("N") + ".branerex"));
            vRequest.Surname = aSurname;
            // SaveNewRequest takes the request by ref and may replace it, so the cast happens only
            // after the call.
            _data.SaveNewRequest(ref vRequest, _t.Location, null);
            return (FileRequest)vRequest;
        }

        [Fact]
        public void CreatesOpenRequestFilesWithAnIdentifier()
        {
            Request[] vRequests = { _data.CreateRequest(), _data.CreateRequest(".xyz"), _data.CreateFingerRequest(),
                _data.CreateFileRequest(Path.Combine(_t.Dir, "own.branerex")) };
            // The default extension is ".branerex", an explicit extension is used as given, a
            // finger request gets ".ksf", and a caller-supplied path keeps its own extension.
            Assert.Equal(new[] { ".branerex", ".xyz", ".ksf", ".branerex" }, vRequests.Select(r => Path.GetExtension(((FileRequest)r).Filename)));
            foreach (FileRequest vRequest in vRequests)
            {
                // Each creation path must leave the request open, with both the file and its
                // working copy on disk.
                Assert.True(vRequest.Opened && File.Exists(vRequest.Filename) && File.Exists(vRequest.TempFileName));
                // Every creation path gives an Identifier 36 characters long.
                Assert.Equal(36, vRequest.Identifier.Length);
                _data.DeleteRequest(vRequest);
            }
        }

        [Fact]
        public void WritesFieldsToAFileAndLoadsThemBack()
        {
            string vPath = Path.Combine(_t.Dir, "fields.branerex");
            // A plain Request, not a FileRequest, can be written straight to a path.
            _data.SaveRequestToFile(new Request { FirstNames = "Ann", Surname = "Smith", DateOfBirth = new DateTime(1980, 1, 2) }, vPath);
            Request vLoaded = _data.GetRequestFromFile(vPath);
            Assert.Equal(new object[] { "Ann", "Smith", new DateTime(1980, 1, 2) }, new object[] { vLoaded.FirstNames, vLoaded.Surname, vLoaded.DateOfBirth });

            vLoaded.Surname = "Jones";
            // UpdateRequest gets no path, so it writes back to the file the request was loaded
            // from; the reload proves it.
            _data.UpdateRequest(vLoaded);
            Assert.Equal("Jones", _data.GetRequestFromFile(vPath).Surname);
        }

        [Fact]
        public void OpensSavesCancelsClosesAndUnlocks()
        {
            FileRequest vRequest = NewInDraft("Before");
            // The working-copy path is captured now so the test can check its existence after
            // close, open and unlock.
            string vWorkingCopy = vRequest.TempFileName;
            vRequest.Surname = "Saved";
            _data.SaveRequest(vRequest);
            // This change is never saved, so CancelRequest must bring back "Saved", the last saved
            // surname.
            vRequest.Surname = "Unsaved";

            Request vCancelled = vRequest;
            // CancelRequest takes a ref, so the reverted state is read from vCancelled.
            _data.CancelRequest(ref vCancelled);
            Assert.Equal("Saved", vCancelled.Surname);

            _data.CloseRequest(vCancelled);
            // Close removes the working copy, Open recreates it at the same path, and Unlock
            // removes it again.
            Assert.False(File.Exists(vWorkingCopy));
            _data.OpenRequest(vCancelled);
            Assert.True(File.Exists(vWorkingCopy));
            _data.UnlockRequest(vCancelled);
            Assert.False(File.Exists(vWorkingCopy));
        }

        [Fact]
        public void RequestWithDocumentAndFingerprintFiledInDraftLoadsBackTheSame()
        {
            Request vRequest = _data.CreateRequest();
            vRequest.FirstNames = "Ann";
            vRequest.Surname = "Smith";
            vRequest.IdNumber = "8001015009087";
            string vDocument = _t.File("scan.pdf", "%PDF scanned bytes");
            byte[] vFinger = { 65, 83, 0, 255, 7 };
            _data.AddDocument(vRequest, vDocument, "scan.pdf");
            _data.AddFingerPrint(vRequest, vFinger);
            // The working-copy path is taken before SaveNewRequest, because afterwards the request
            // refers to its filed copy and the first working copy stays behind in the temp folder.
            string vOldWorkingCopy = ((FileRequest)vRequest).TempFileName;

            _data.SaveNewRequest(ref vRequest, _t.Location, null);
            // This deletes the first working copy that SaveNewRequest leaves in the temp folder.
            File.Delete(vOldWorkingCopy);
            string vFileName = ((FileRequest)vRequest).Filename;
            Assert.Equal(_t.PathOf(FolderType.Draft), Path.GetDirectoryName(vFileName));
            // Closing first makes the reload below read the filed Draft file.
            _data.CloseRequest(vRequest);

            Request vLoaded = _data.GetRequestFromFile(vFileName);
            // The Identifier assigned at creation must survive filing and reloading, and the
            // document and fingerprint must set their flags.
            Assert.Equal(new object[] { "Ann", "Smith", "8001015009087", vRequest.Identifier, true, true },
                new object[] { vLoaded.FirstNames, vLoaded.Surname, vLoaded.IdNumber, vLoaded.Identifier, vLoaded.HasDocuments, vLoaded.HasFingerPrints });
            Assert.Equal(new[] { "scan.pdf" }, _data.GetDocuments(vLoaded));
            string vExported = Path.Combine(_t.Dir, "exported.pdf");
            _data.ExportDocument(vLoaded, "scan.pdf", vExported);
            Assert.Equal(File.ReadAllBytes(vDocument), File.ReadAllBytes(vExported));
            // The fingerprint bytes include 0 and 255, so they must come back byte for byte.
            Assert.Equal(vFinger, _data.GetFingerPrint(vLoaded));
        }

        [Fact]
        public void DeletesARequestAndItsWorkingCopy()
        {
            FileRequest vRequest = NewInDraft("Deleted");
            string vWorkingCopy = vRequest.TempFileName;
            _data.DeleteRequest(vRequest);
            Assert.False(File.Exists(vRequest.Filename) || File.Exists(vWorkingCopy));
        }

        [Fact]
        public void ClonesAClosedRequestBesideItsFileOrIntoAFolder()
        {
            FileRequest vRequest = NewInDraft("Cloned");
            _data.CloseRequest(vRequest);
            FileRequest vFirst = (FileRequest)_data.CloneRequest(vRequest);
            FileRequest vSecond = (FileRequest)_data.CloneRequest(vRequest, _t.Folder(FolderType.Outbox));
            // Where(File.Exists).Distinct() counts only existing, different paths. A count of 3
            // means each clone is a separate file beside the original.
            Assert.Equal(3, new[] { vRequest.Filename, vFirst.Filename, vSecond.Filename }.Where(File.Exists).Distinct().Count());
            Assert.Equal(_t.PathOf(FolderType.Outbox), Path.GetDirectoryName(vSecond.Filename));
            Assert.Equal(new[] { "Cloned", "Cloned" }, new[] { vFirst.Surname, vSecond.Surname });
        }

        [Fact]
        public void ListsAndCountsTheRequestsOfAFolder()
        {
            Folder vSent = _t.Folder(FolderType.Sent);
            // The file is created directly under the Sent folder's path, so the folder lists it
            // without going through SaveNewRequest.
            Request vRequest = _data.CreateFileRequest(Path.Combine(_t.PathOf(FolderType.Sent), "listed.branerex"));
            vRequest.Surname = "Listed";
            _data.SaveRequest(vRequest);

            Assert.Equal(1, _data.GetRequestCount(vSent));
            Assert.Equal("Listed", _data.GetRequests(vSent).Single().Surname);
            Assert.Equal("Listed", _data.GetFileRequests(vSent).Single().Surname);
            // ServerFixture.Wait blocks until the async call completes and returns its event args.
            // Result holds the RequestList.
            Assert.Equal("Listed", ((RequestList)ServerFixture.Wait(s => _data.GetRequestsAsync(vSent, s)).Result).Single().Surname);
            Folder vMissing = new Folder("Missing", FolderType.Sent, _t.Location, null);
            // For a folder with no directory, the async call reports DirectoryNotFoundException in
            // Error instead of throwing.
            Assert.IsType<DirectoryNotFoundException>(ServerFixture.Wait(s => _data.GetRequestsAsync(vMissing, s)).Error);
        }

        [Fact]
        public void ReportsTheSizeOfTheWorkingCopy()
        {
            FileRequest vRequest = NewInDraft("Size");
            long vBefore = _data.GetRequestSize(vRequest);
            _data.AddDocument(vRequest, _t.File("big.txt", new string('x', 5000)), "big.txt");
            // GetFileSize reports the on-disk length of the working copy, which is where the added
            // document is written.
            Assert.Equal(new FileInfo(vRequest.TempFileName).Length, _data.GetFileSize(vRequest));
            // FileSize must grow by at least the 5000 bytes of document text.
            Assert.True(vRequest.FileSize >= vBefore + 5000);
        }

        [Fact]
        public void AddsListsExportsAndDeletesDocuments()
        {
            FileRequest vRequest = NewInDraft("Documents");
            _data.AddDocument(vRequest, _t.File("a.txt", "A"), "a.txt");
            _data.AddDocument(vRequest, _t.File("b.txt", "B"), "b.txt");
            // Documents are listed in the order they were added.
            Assert.Equal(new[] { "a.txt", "b.txt" }, _data.GetDocuments(vRequest));

            string vExported = Path.Combine(_t.Dir, "b.out");
            _data.ExportDocument(vRequest, "b.txt", vExported);
            Assert.Equal("B", File.ReadAllText(vExported));
            _data.DeleteDocument(vRequest, "a.txt");
            Assert.Equal(new[] { "b.txt" }, _data.GetDocuments(vRequest));
        }

        [Fact]
        public void AddsListsExportsAndDeletesPrerequisiteDocuments()
        {
            FileRequest vRequest = NewInDraft("Prerequisites");
            _data.AddPrerequisteDocument(vRequest, _t.File("id.jpg", "ID"), "id.jpg");
            Assert.Equal(new[] { "id.jpg" }, _data.GetPrerequisiteDocuments(vRequest));
            // Prerequisite documents are kept apart from ordinary documents, so GetDocuments stays
            // empty.
            Assert.Empty(_data.GetDocuments(vRequest));

            string vExported = Path.Combine(_t.Dir, "id.out");
            _data.ExportPrerequisiteDocument(vRequest, "id.jpg", vExported);
            Assert.Equal("ID", File.ReadAllText(vExported));
            _data.DeletePrerequisiteDocument(vRequest, "id.jpg");
            Assert.Empty(_data.GetPrerequisiteDocuments(vRequest));
            // Deleting the only prerequisite clears HasDocuments.
            Assert.False(vRequest.HasDocuments);
        }

        [Fact]
        public void AddsImportsReadsAndDeletesFingerprints()
        {
            FileRequest vRequest = NewInDraft("Fingers");
            _data.AddFingerPrint(vRequest, new byte[] { 9, 8, 7 });
            // The reported size equals the byte count, 3 here.
            Assert.Equal(3, _data.GetFingerPrintSize(vRequest));

            AfisRequestData vAfisData = new AfisRequestData();
            AFISRequest vAfis = vAfisData.CreateAfisRequest();
            vAfisData.AddFingerPrint(vAfis, new byte[] { 1, 2 });
            // The AFIS request is saved so that its fingerprint can be imported.
            vAfisData.SaveAfisRequest(vAfis);
            _data.ImportFingerPrint(vRequest, vAfis);
            // The source request is deleted right after the import, yet the bytes read below must
            // still be there.
            vAfisData.DeleteAfisRequest(vAfis);
            // The import replaces the earlier {9, 8, 7} with {1, 2}.
            Assert.Equal(new byte[] { 1, 2 }, _data.GetFingerPrint(vRequest));

            _data.ImportHostedFingerprint(vRequest, 5, 6);
            // After the hosted import, only the second argument, 6, is asserted as the host key. A
            // hosted fingerprint counts as present but not viewable.
            Assert.Equal(new object[] { 6, true, false }, new object[] { vRequest.FingerPrintHostKey, vRequest.HasFingerPrints, vRequest.FingerPrintsViewable });

            _data.DeleteFingerPrint(vRequest);
            Assert.Equal(0, _data.GetFingerPrintSize(vRequest));
            // Deleting clears both the stored bytes and the host key.
            Assert.False(vRequest.HasFingerPrints || vRequest.FingerPrintHostKey.HasValue);
        }

        [Fact]
        public void StoresReadsAndDeletesAnAfisRequestInsideARequest()
        {
            FileRequest vRequest = NewInDraft("Afis");
            _data.AddAfisRequest(vRequest, new AFISRequest { Surname = "Smith", Identifier = "X1" });
            AFISRequest vStored = _data.GetAfisRequest(vRequest);
            // Version is expected to be 1 on the stored copy even though it was never set.
            Assert.Equal(new object[] { "Smith", "X1", 1 }, new object[] { vStored.Surname, vStored.Identifier, vStored.Version });

            _data.DeleteAfisRequest(vRequest);
            // After deletion, GetAfisRequest still returns an object, but with a null Surname.
            Assert.Null(_data.GetAfisRequest(vRequest).Surname);
        }

        [Fact]
        public void KeepsTransmissionHistoryAndErrorListsAndEncryptsData()
        {
            string vFile = Path.Combine(_t.Dir, "history.branerex");
            // An empty request gives the container file that the static calls below work on.
            _data.SaveRequestToFile(new Request(), vFile);
            BRANEREXFile.SetTransmissionList(vFile, new TransmissionList { new TransmissionRecord { Identifier = "t1" } });
            BRANEREXFile.AppendNewTransmissionRecord(vFile, new TransmissionRecord { Identifier = "t2" });
            // Setting "t2" updates the record with that identifier rather than adding one. The
            // list therefore reads t1, t2, and the fetched record adds the third "t2".
            BRANEREXFile.SetTransmissionRecord(vFile, new TransmissionRecord { Identifier = "t2" });
            TransmissionRecord vRecord = new TransmissionRecord();
            // GetTransmissionRecord fills the record passed in, chosen by its identifier.
            BRANEREXFile.GetTransmissionRecord(vFile, vRecord, "t2");
            TransmissionList vList = new TransmissionList();
            BRANEREXFile.GetTransmissionList(vFile, vList);
            Assert.Equal(new[] { "t1", "t2", "t2" }, vList.Select(r => r.Identifier).Concat(new[] { vRecord.Identifier }));
            Assert.True(BRANEREXFile.GetTransmitionListSize(vFile) > 0);

            BRANEREXFile.PutErrorList(vFile, new ErrorList { "bad id", "no photo" });
            ErrorList vErrors = new ErrorList();
            BRANEREXFile.GetErrorList(vFile, vErrors);
            Assert.Equal(new[] { "bad id", "no photo" }, vErrors);
            Assert.True(BRANEREXFile.GetErrorListSize(vFile) > 0);
            // The identifier size equals the length of the identifier string.
            Assert.Equal(BRANEREXFile.GetIdentifier(vFile).Length, BRANEREXFile.GetIdentifierSize(vFile));

            BRANEREXWrapper vWrapper = new BRANEREXWrapper();
            string vSecret = vWrapper.EncryptData("pa55 wörd");
            // The cipher text must not contain the plain text, and a non-ASCII character must
            // survive the round trip.
            Assert.DoesNotContain("pa55", vSecret);
            Assert.Equal("pa55 wörd", vWrapper.DecryptData(vSecret));
        }

        [Fact]
        public void RefusesToEditARequestThatIsNotOpen()
        {
            FileRequest vRequest = NewInDraft("Closed");
            _data.CloseRequest(vRequest);
            Request vRef = vRequest;
            // Assert.Throws needs the exact type here, so each refusal is a plain Exception with
            // this exact message.
            Assert.Equal("No file opened to save", Assert.Throws<Exception>(() => _data.SaveRequest(vRequest)).Message);
            Assert.Equal("No file opened to cancel", Assert.Throws<Exception>(() => _data.CancelRequest(ref vRef)).Message);
            Assert.Equal("Request must be open for editing", Assert.Throws<Exception>(() => _data.AddDocument(vRequest, "x", "x")).Message);
            Assert.Equal("Request must be open for adding a fingerprint", Assert.Throws<Exception>(() => _data.AddFingerPrint(vRequest, new byte[1])).Message);
        }

        [Fact]
        public void RefusesToCloneAnOpenRequest()
        {
            FileRequest vRequest = NewInDraft("Open");
            Assert.Equal("Cannot clone a open request", Assert.Throws<Exception>(() => _data.CloneRequest(vRequest)).Message);
            // Both overloads refuse an open request, including when the target folder is null.
            Assert.Equal("Cannot clone a open request", Assert.Throws<Exception>(() => _data.CloneRequest(vRequest, null)).Message);
        }

        [Fact]
        public void RefusesMissingFilesAndWrongFingerprintSources()
        {
            // An empty path gives ArgumentNullException, while a path to no file gives
            // FileNotFoundException.
            Assert.Throws<ArgumentNullException>(() => _data.GetRequestFromFile(""));
            Assert.Throws<FileNotFoundException>(() => _data.GetRequestFromFile(Path.Combine(_t.Dir, "none.branerex")));
            FileRequest vRequest = NewInDraft("Source");
            // An AFISRequest built with new, not through AfisRequestData, is refused with
            // ArgumentException. This differs from the created but empty one further down.
            Assert.Throws<ArgumentException>(() => _data.ImportFingerPrint(vRequest, new AFISRequest()));
        }

        [Fact]
        public void ReportsTheNativeLibrarysErrorMessage()
        {
            FileRequest vRequest = NewInDraft("Errors");
            BRANEREXException vError = Assert.Throws<BRANEREXException>(() => _data.ExportDocument(vRequest, "none.txt", Path.Combine(_t.Dir, "none.out")));
            Assert.Equal("document not found: none.txt", vError.Message);
            string vSecret = new BRANEREXWrapper().EncryptData("secret");
            // Changing the first character corrupts the cipher text, so decryption must fail in
            // the native library.
            string vAltered = (vSecret[0] == 'A' ? "B" : "A") + vSecret.Substring(1);
            Assert.Throws<BRANEREXException>(() => new BRANEREXWrapper().DecryptData(vAltered));

            AfisRequestData vAfisData = new AfisRequestData();
            AFISRequest vAfis = vAfisData.CreateAfisRequest();
            // This AFIS request was created but holds no fingerprint, so the import fails inside
            // the native library rather than at argument checking.
            Assert.Throws<BRANEREXException>(() => _data.ImportFingerPrint(vRequest, vAfis));
            vAfisData.DeleteAfisRequest(vAfis);
        }
    }
}
