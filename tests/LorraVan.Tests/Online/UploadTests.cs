/*
 * Fetches add-info reports from the server and uploads add-info, fingerprint request, request and
 * .ksd files, checking in the server's upload folder that each arrived byte for byte. Uploads
 * report through Progress and Completed, which collect into _progress and _completed;
 * AssertArrived reads both and then clears them, so each upload in a loop is checked on its own.
 * TempLocation, shared across the class, gives the local folder and files, and the ServerFixture
 * injected from the "Server" collection gives the folder the server writes to. The last test
 * drives the FileTransfer proxy directly, sending a file in two parts at byte offsets and reading
 * back the stored size in between.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using LorraVan.Business;
using LorraVan.Business.epcvFileTransfer;
using LorraVan.Support;
using LorraVan.Tests.Native;
using Weltadex.PCV.Business.AFIS;
using Xunit;
using AsyncCompletedEventArgs = LorraVan.Business.AsyncCompletedEventArgs;

namespace LorraVan.Tests.Online
{
    /// <summary>Add-infos from the server and uploads (jobs A6, A8, F12, T1) through AddInfoMethods, AfisRequestMethods, TransferFileWrapper and FileTransfer.</summary>
    [Collection("Server")]
    public class UploadTests : IClassFixture<TempLocation>
    {
        /// <summary>
        /// Injected from the collection so AssertArrived can find the folder where the server
        /// writes uploads.
        /// </summary>
        private readonly ServerFixture _server;
        private readonly TempLocation _t;
        /// <summary>
        /// Percentages in the order they were reported; AssertArrived checks only that the last one
        /// is 100.
        /// </summary>
        private readonly List<int> _progress = new List<int>();
        /// <summary>
        /// AssertArrived expects exactly one completion per upload, with no error.
        /// </summary>
        private readonly List<RunWorkerCompletedEventArgs> _completed = new List<RunWorkerCompletedEventArgs>();

        public UploadTests(ServerFixture aServer, TempLocation aLocation)
        {
            _server = aServer;
            _t = aLocation;
        }

        private void Progress(object sender, ProgressChangedEventArgs e) { _progress.Add(e.ProgressPercentage); }

        private void Completed(object sender, RunWorkerCompletedEventArgs e) { _completed.Add(e); }

        /// <summary>
        /// Asserts that the server holds the local file byte for byte, under the kind and keys it
        /// was sent for (as "KSA/1_501_-1_-1_701"), and that the upload reported its end.
        /// </summary>
        private void AssertArrived(string aKindAndKeys, string aFileName)
        {
            // The server's copy sits under the upload folder, then the kind-and-keys folder, then
            // the local file's bare name: for add-info key 701 that is
            // KSA/1_501_-1_-1_701/report.ksa.
            Assert.Equal(File.ReadAllBytes(aFileName), File.ReadAllBytes(Path.Combine(_server.UploadFolder, aKindAndKeys, Path.GetFileName(aFileName))));
            Assert.Equal(100, _progress.Last());
            Assert.Null(Assert.Single(_completed).Error);
            // Clearing lets the next upload in the same test start with empty lists; without it
            // Assert.Single would fail on the second file.
            _progress.Clear();
            _completed.Clear();
        }

        [Fact]
        public void AddInfosComeFromTheServerForTheCallersClientTree()
        {
            // The agent logon sees only its own client tree's add-info, a single report with the
            // keys checked below.
            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => new AddInfoMethods().GetAddInfosAsync(ServerFixture.Logon("agent", "agent123"), s));

            Assert.Null(vArgs.Error);
            AddInfoReport vReport = Assert.Single((AddInfoReportList)vArgs.Result);
            Assert.Equal(new[] { 502, 602, 702 }, new[] { vReport.InquiryKey, vReport.CredentialKey, vReport.AddInfoKey });

            // Head Office's tree holds North Branch's add-info too.
            vArgs = ServerFixture.Wait(s => new AddInfoMethods().GetAddInfosAsync(ServerFixture.Admin, s));
            // Admin sees both add-infos, and in this order: 701 before 702.
            Assert.Equal(new[] { 701, 702 }, ((AddInfoReportList)vArgs.Result).Select(x => x.AddInfoKey));
        }

        [Fact]
        public void AddInfoFilesSharingANameAreUploadedUnderTheirKeys()
        {
            // Both add-infos use the file name report.ksa, each in its own folder named after its
            // key; the server keeps them apart by the key in its folder name.
            foreach (int vKey in new[] { 701, 702 })
            {
                AddInfoMethods vMethods = new AddInfoMethods();
                string vDir = Directory.CreateDirectory(Path.Combine(_t.Dir, vKey.ToString())).FullName;
                // ClientKey, InquiryKey and AddInfoKey reappear in that order in the folder name
                // checked below, e.g. 1_501_-1_-1_702 for key 702.
                AddInfoFile vFile = vMethods.CreateAddInfoFile(new AddInfoReport() { ClientKey = 1, InquiryKey = 501, AddInfoKey = vKey }, Path.Combine(vDir, "report.ksa"), AddInfoMode.Open);
                vMethods.AddDocument(vFile, _t.File("letter" + vKey + ".txt", "Dear sir, " + vKey));
                // The file is saved and closed before TransmitAddInfo, so the upload sends the
                // finished file from disk.
                vMethods.Save(vFile);
                vMethods.Close(vFile);

                vMethods.TransmitAddInfo(ServerFixture.Admin, vFile, Progress, Completed);

                AssertArrived(Path.Combine("KSA", "1_501_-1_-1_" + vKey), vFile.FileName);
            }
        }

        [Fact]
        public void AfisRequestFileIsUploaded()
        {
            AfisRequestMethods vMethods = new AfisRequestMethods();
            AFISRequest vRequest = _t.NewAfisRequest("Smith");
            vMethods.Save(ref vRequest, null);
            vMethods.Close(vRequest);

            vMethods.TransmitFingerprint(ServerFixture.Admin, vRequest, Progress, Completed);

            // The folder expected for the fingerprint file holds -1 in all five key slots.
            AssertArrived(Path.Combine("KSF", "-1_-1_-1_-1_-1"), ((AfisFileRequest)vRequest).Filename);
        }

        /// <summary>One part of a file as the FileTransfer operations take it.</summary>
        private static string Part(string aFileName, long aOffset, byte[] aData)
        {
            // The file name travels without its folder, the offset as decimal text and the data as
            // Base64; null data becomes an empty string, which the size queries send.
            ArgumentListXml vArguments = new ArgumentListXml();
            vArguments.ArgumentList.Add(new Argument() { Name = "FileName", Value = Path.GetFileName(aFileName) });
            vArguments.ArgumentList.Add(new Argument() { Name = "Offset", Value = aOffset.ToString() });
            vArguments.ArgumentList.Add(new Argument() { Name = "Data", Value = Convert.ToBase64String(aData ?? new byte[0]) });
            return XmlUtilities.SerializeToXml(vArguments, typeof(ArgumentListXml));
        }

        private static long Size(string aReply)
        {
            // Parses the FileSize argument of the reply XML as a long.
            return long.Parse(((ArgumentListXml)XmlUtilities.DeserializeFromXml(aReply, typeof(ArgumentListXml))).ArgumentList.ArgumentByName("FileSize").Value);
        }

        [Fact]
        public void RequestAndKsdFilesAreUploadedAndResumed()
        {
            FileTransfer vProxy = new FileTransfer();
            // The logon goes as serialized LogonXml, and the same string serves every call below.
            string vLogon = XmlUtilities.SerializeToXml(new LogonXml(ServerFixture.Admin), typeof(LogonXml));
            Assert.False(String.IsNullOrEmpty(vProxy.GetGreeting()));

            // A request file whose first half reached the server before the upload broke off.
            string vFileName = Path.Combine(_t.Dir, "sent.branerex");
            new RequestData().SaveRequestToFile(new Request() { Surname = "Sent" }, vFileName);
            byte[] vBytes = File.ReadAllBytes(vFileName);
            // For a 101-byte file the first part holds 101 / 2 = 50 bytes, the size then reads 50,
            // and the second part starts at offset 50 with the other 51 bytes.
            vProxy.UploadBRANEREX(vLogon, Part(vFileName, 0, vBytes.Take(vBytes.Length / 2).ToArray()));
            Assert.Equal(vBytes.Length / 2, Size(vProxy.GetFileSize(vLogon, Part(vFileName, 0, null))));
            vProxy.UploadBRANEREX(vLogon, Part(vFileName, vBytes.Length / 2, vBytes.Skip(vBytes.Length / 2).ToArray()));
            Assert.Equal(vBytes.Length, Size(vProxy.GetFileSize(vLogon, Part(vFileName, 0, null))));

            // .ksd files are reached through the proxy only.
            string vKsd = Path.Combine(_t.Dir, "data.ksd");
            // Only the file's name travels, so the .ksd path need not exist locally; nothing has
            // been sent under it yet, so its size starts at 0.
            Assert.Equal(0, Size(vProxy.GetFileSizeKSD(vLogon, Part(vKsd, 0, null))));
            // The request file's bytes are reused as the .ksd contents in a single part.
            vProxy.UploadKSD(vLogon, Part(vKsd, 0, vBytes));
            Assert.Equal(vBytes.Length, Size(vProxy.GetFileSizeKSD(vLogon, Part(vKsd, 0, null))));
        }
    }
}
