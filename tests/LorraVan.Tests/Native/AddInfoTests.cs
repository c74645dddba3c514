/*
 * Tests AddInfoMethods on ".ksa" add-info files in a temporary directory that the class fixture
 * shares across the tests of this class. A file is either Open, where edits go to a working copy
 * named by TempFileName, or Close, where TempFileName equals FileName. Save writes the working
 * copy back; Close drops it and rereads the stored report. BRANEREXFile reads what is actually on
 * disk, so assertions can tell saved data from in-memory data. Every created file gets a GUID
 * name, so tests sharing the directory never collide.
 */
using System;
using System.IO;
using System.Linq;
using LorraVan.Business;
using Xunit;

namespace LorraVan.Tests.Native
{
    /// <summary>Add-info report files (jobs A1-A5, A7) through AddInfoMethods.</summary>
    public class AddInfoTests : IClassFixture<TempLocation>
    {
        /// <summary>
        /// One TempLocation is shared by all tests of this class through IClassFixture.
        /// </summary>
        private readonly TempLocation _t;
        private readonly AddInfoMethods _methods = new AddInfoMethods();

        public AddInfoTests(TempLocation aLocation)
        {
            _t = aLocation;
        }

        /// <summary>
        /// Creates the directory if it is missing and creates a file under a fresh GUID name with a
        /// report that holds only the inquiry key.
        /// </summary>
        private AddInfoFile Create(string aDirectory, int aInquiryKey, AddInfoMode aMode)
        {
            Directory.CreateDirectory(aDirectory);
            string vFileName = Path.Combine(aDirectory, Guid.NewGuid().ToString("N") + ".ksa");
            return _methods.CreateAddInfoFile(new AddInfoReport { InquiryKey = aInquiryKey }, vFileName, aMode);
        }

        /// <summary>
        /// Reads the report back from the file on disk, not from the in-memory object.
        /// </summary>
        private static AddInfoReport Stored(AddInfoFile aFile)
        {
            return BRANEREXFile.GetAddInfo(aFile.FileName);
        }

        [Fact]
        public void CreatesAnAddInfoFileOpenOrClosed()
        {
            AddInfoReport vReport = new AddInfoReport { ClientKey = 3, InquiryKey = 4 };
            // With no file name, the file is created in the system temp directory. GetTempPath
            // ends with a slash and GetDirectoryName does not, so the slash is trimmed before
            // comparing.
            AddInfoFile vOpen = _methods.CreateAddInfoFile(vReport, null, AddInfoMode.Open);
            Assert.Equal(Path.GetTempPath().TrimEnd('/'), Path.GetDirectoryName(vOpen.FileName));
            Assert.Equal(new object[] { AddInfoMode.Open, 3, 4, true }, new object[] { vOpen.Mode, vOpen.ClientKey, vOpen.InquiryKey, File.Exists(vOpen.TempFileName) });
            // The report passed in gets the size of the created file.
            Assert.Equal(new FileInfo(vOpen.FileName).Length, vReport.FileSize);
            _methods.Close(vOpen);
            // Closing first and then deleting cleans up this file, because it lies outside the
            // fixture directory.
            File.Delete(vOpen.FileName);

            AddInfoFile vClosed = Create(_t.Dir, 5, AddInfoMode.Close);
            Assert.Equal(new object[] { AddInfoMode.Close, vClosed.FileName, 5 }, new object[] { vClosed.Mode, vClosed.TempFileName, Stored(vClosed).InquiryKey });
            Assert.Equal(new FileInfo(vClosed.FileName).Length, vClosed.FileSize);
        }

        [Fact]
        public void SavesEditsOfAnOpenFileAndDropsUnsavedOnes()
        {
            AddInfoFile vFile = Create(_t.Dir, 1, AddInfoMode.Close);
            _methods.Open(vFile);
            string vWorkingCopy = vFile.TempFileName;
            // Key 2 is saved. Key 3 is then written straight into the working copy without Save,
            // and Close discards it. Afterwards both the object and the file hold 2, so Close
            // reloads the object from the stored file.
            vFile.InquiryKey = 2;
            _methods.Save(vFile);
            vFile.InquiryKey = 3;
            BRANEREXFile.SetAddInfo(vWorkingCopy, vFile);
            _methods.Close(vFile);

            Assert.False(File.Exists(vWorkingCopy));
            Assert.Equal(new[] { 2, 2 }, new[] { vFile.InquiryKey, Stored(vFile).InquiryKey });
        }

        [Fact]
        public void MovesAClosedFileToAnotherDirectory()
        {
            AddInfoFile vFile = Create(_t.Dir, 7, AddInfoMode.Close);
            string vOld = vFile.FileName, vTarget = Path.Combine(_t.Dir, "moved");
            Directory.CreateDirectory(vTarget);
            // Moving a closed file changes both FileName and TempFileName to the target directory
            // and keeps its content.
            _methods.MoveAddInfoFile(vFile, vTarget);
            Assert.Equal(new object[] { false, vTarget, vFile.FileName, 7 },
                new object[] { File.Exists(vOld), Path.GetDirectoryName(vFile.FileName), vFile.TempFileName, Stored(vFile).InquiryKey });
        }

        [Fact]
        public void AddsListsExportsAndDeletesDocuments()
        {
            AddInfoFile vFile = Create(_t.Dir, 8, AddInfoMode.Open);
            // Without a name the document keeps its own file name. The two-argument overload
            // stores it under the given name, here photo.jpg.
            _methods.AddDocument(vFile, _t.File("letter.txt", "Dear"));
            _methods.AddDocument(vFile, "photo.jpg", _t.File("p.bin", "JPEG"));
            Assert.Equal(new[] { "letter.txt", "photo.jpg" }, _methods.GetDocuments(vFile));

            string vExported = Path.Combine(_t.Dir, "photo.out");
            // The export writes the stored content back out, so the exported text matches what was
            // added as photo.jpg.
            _methods.ExportDocument(vFile, "photo.jpg", vExported);
            Assert.Equal("JPEG", File.ReadAllText(vExported));
            // Document names match regardless of case, so "LETTER.TXT" removes letter.txt.
            _methods.DeleteDocument(vFile, "LETTER.TXT");
            _methods.Save(vFile);
            _methods.Close(vFile);
            // GetDocuments also works after Close and lists what was saved.
            Assert.Equal(new[] { "photo.jpg" }, _methods.GetDocuments(vFile));
            Assert.True(vFile.HasDocuments);
        }

        [Fact]
        public void ListsTheAddInfoFilesOfAFolder()
        {
            string vFolder = Path.Combine(_t.Dir, "listed");
            Create(vFolder, 11, AddInfoMode.Close);
            Create(vFolder, 12, AddInfoMode.Open);
            AddInfoReportList vList = _methods.GetAddInfosFromFolder(vFolder);
            // Open and closed files are both listed. The keys are sorted because listing order is
            // not relied on.
            Assert.Equal(new[] { 11, 12 }, vList.Select(r => r.InquiryKey).OrderBy(k => k));
            // Listed reports come back as closed AddInfoFile objects, whose FileName and
            // TempFileName are the same.
            Assert.All(vList, r => Assert.Equal(((AddInfoFile)r).FileName, ((AddInfoFile)r).TempFileName));
        }

        [Fact]
        public void SetsAndStoresEachStatus()
        {
            // The file is created closed, yet each setter stores its status at once, as the read
            // from disk after every call shows. The last setter returns the status to New.
            AddInfoFile vFile = Create(_t.Dir, 9, AddInfoMode.Close);
            var vSetters = new Tuple<Action<AddInfoReport>, AddInfoStatus>[]
            {
                Tuple.Create<Action<AddInfoReport>, AddInfoStatus>(_methods.SetSending, AddInfoStatus.Sending),
                Tuple.Create<Action<AddInfoReport>, AddInfoStatus>(_methods.SetTransmitted, AddInfoStatus.Transmitted),
                Tuple.Create<Action<AddInfoReport>, AddInfoStatus>(_methods.SetSubmitted, AddInfoStatus.Submitted),
                Tuple.Create<Action<AddInfoReport>, AddInfoStatus>(_methods.SetAlreadyUploaded, AddInfoStatus.AlreadyUploaded),
                Tuple.Create<Action<AddInfoReport>, AddInfoStatus>(_methods.SetAlreadyReceived, AddInfoStatus.AlreadyReceived),
                Tuple.Create<Action<AddInfoReport>, AddInfoStatus>(_methods.SetCancelled, AddInfoStatus.Cancelled),
                Tuple.Create<Action<AddInfoReport>, AddInfoStatus>(_methods.SetNew, AddInfoStatus.New),
            };
            foreach (var vSetter in vSetters)
            {
                vSetter.Item1(vFile);
                Assert.Equal(vSetter.Item2, Stored(vFile).Status);
            }
        }

        [Fact]
        public void RefusesDuplicateUnknownAndClosedDocumentEdits()
        {
            AddInfoFile vFile = Create(_t.Dir, 10, AddInfoMode.Open);
            string vDocument = _t.File("twice.txt", "x");
            _methods.AddDocument(vFile, vDocument);
            // The duplicate check ignores case, so "TWICE.txt" clashes with twice.txt.
            Assert.Equal("Document already exists", Assert.Throws<Exception>(() => _methods.AddDocument(vFile, "TWICE.txt", vDocument)).Message);
            Assert.Equal("Document does not exist", Assert.Throws<Exception>(() => _methods.DeleteDocument(vFile, "none.txt")).Message);
            _methods.Save(vFile);
            _methods.Close(vFile);
            // Once the file is closed, adding and deleting documents are both refused.
            Assert.Equal("AddInfo must be open for editing", Assert.Throws<Exception>(() => _methods.AddDocument(vFile, "new.txt", vDocument)).Message);
            Assert.Equal("AddInfo must be open for editing", Assert.Throws<Exception>(() => _methods.DeleteDocument(vFile, "twice.txt")).Message);
        }

        [Fact]
        public void RefusesToMoveAnOpenFileOrIntoAMissingDirectory()
        {
            AddInfoFile vFile = Create(_t.Dir, 13, AddInfoMode.Open);
            // An open file cannot be moved. After Close, a target directory that does not exist
            // raises DirectoryNotFoundException, and an empty folder name for listing raises
            // ArgumentNullException.
            Assert.Throws<Exception>(() => _methods.MoveAddInfoFile(vFile, _t.Dir));
            _methods.Close(vFile);
            Assert.Throws<DirectoryNotFoundException>(() => _methods.MoveAddInfoFile(vFile, Path.Combine(_t.Dir, "none")));
            Assert.Throws<ArgumentNullException>(() => _methods.GetAddInfosFromFolder(""));
        }
    }
}
