/*
 * Every request sends the same serialized logon and an argument list built by GetFileArguments and
 * wrapped by SerializeArguments. That list names the client, inquiry, credential and add-info keys
 * and the file name. UploadType picks the KSA or the KSF service operations, for both the size
 * query and the part uploads. Each reply goes through CheckStatus before it is used, so a non-zero
 * status ends the upload in the catch block. The size reply is then read a second time as an
 * ArgumentListXml to get the resume offset.
 */
using System;
using System.ComponentModel;
using System.IO;

using LorraVan.Support;

namespace LorraVan.Business
{
    /// <summary>
    /// Uploads a local file through the FileTransfer service, synchronously and in parts. The service
    /// is first asked how many bytes of the file it already holds, and the upload resumes from there.
    /// ProgressChanged is raised after each part and WorkerCompleted once at the end (with the error
    /// if the upload failed, which is then rethrown), all before StartUploadSync returns.
    /// </summary>
    public class TransferFileWrapper
    {
        public delegate void ProgressChangedDelegate(object sender, System.ComponentModel.ProgressChangedEventArgs e);
        public delegate void WorkerCompletedDelegate(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e);

        /// <summary>
        /// Kind of file to upload; each has its own pair of service operations.
        /// </summary>
        public enum UploadType
        {
            AddInfo,
            FingerPrint
        }

        /// <summary>
        /// Each part holds up to 65536 bytes. A 150000-byte file sent from offset 0 goes as parts
        /// of 65536, 65536 and 18928 bytes, and progress reports 43, 87 and 100.
        /// </summary>
        private const int PartSize = 64 * 1024;

        public event ProgressChangedDelegate ProgressChanged;
        public event WorkerCompletedDelegate WorkerCompleted;

        public TransferFileWrapper()
        {
        }

        public void StartUploadSync(UploadType aUploadType, UserLogon aUserLogon, int aClientKey, int aInquiryKey, int aCredentialKey, int aAddInfoTypeKey, int aAddInfoKey, string aFileName)
        {
            try
            {
                // The logon is serialized once and reused for the size query and for every part.
                string vLogonXml = XmlUtilities.SerializeToXml(new LogonXml(aUserLogon), typeof(LogonXml));
                epcvFileTransfer.FileTransfer vService = new epcvFileTransfer.FileTransfer();

                // The service answers with the number of bytes it already holds of this file.
                ArgumentList vSizeArguments = GetFileArguments(aClientKey, aInquiryKey, aCredentialKey, aAddInfoTypeKey, aAddInfoKey, aFileName);
                string vSizeReply = GetFileSize(vService, aUploadType, vLogonXml, SerializeArguments(vSizeArguments));
                CheckStatus(vSizeReply);
                ArgumentListXml vSizeList = (ArgumentListXml)XmlUtilities.DeserializeFromXml(vSizeReply, typeof(ArgumentListXml));
                // The offset is the byte count the service already holds. If it holds 65536 bytes
                // of a longer file, the upload starts at the second part.
                long vOffset = long.Parse(vSizeList.ArgumentList.ArgumentByName("FileSize").Value);

                using (FileStream vStream = File.OpenRead(aFileName))
                {
                    long vLength = vStream.Length;
                    byte[] vBuffer = new byte[PartSize];
                    // Reading starts at the resume offset. If the offset is already at or past the
                    // file length, the loop does not run and only success completion is raised.
                    vStream.Seek(vOffset, SeekOrigin.Begin);
                    while (vOffset < vLength)
                    {
                        int vRead = vStream.Read(vBuffer, 0, PartSize);

                        // A fresh list is built for each part, so Offset and Data are never added
                        // twice.
                        ArgumentList vPartArguments = GetFileArguments(aClientKey, aInquiryKey, aCredentialKey, aAddInfoTypeKey, aAddInfoKey, aFileName);
                        vPartArguments.Add(new Argument() { Name = "Offset", Value = vOffset.ToString() });
                        // Only the vRead bytes are encoded, so a short last part does not carry
                        // leftover bytes from the previous part.
                        vPartArguments.Add(new Argument() { Name = "Data", Value = Convert.ToBase64String(vBuffer, 0, vRead) });
                        CheckStatus(Upload(vService, aUploadType, vLogonXml, SerializeArguments(vPartArguments)));

                        // The offset advances only after the service accepts the part, so the next
                        // part and the progress figure follow what was sent.
                        vOffset += vRead;
                        // Progress is the integer percentage of the whole file, counted from
                        // offset 0 even when the upload resumed. vLength is non-zero here because
                        // the loop ran.
                        if (ProgressChanged != null)
                            ProgressChanged(this, new ProgressChangedEventArgs((int)(vOffset * 100 / vLength), null));
                    }
                }
            }
            catch (Exception vException)
            {
                if (WorkerCompleted != null)
                    WorkerCompleted(this, new RunWorkerCompletedEventArgs(null, vException, false));
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }

            if (WorkerCompleted != null)
                WorkerCompleted(this, new RunWorkerCompletedEventArgs(null, null, false));
        }

        private ArgumentList GetFileArguments(int aClientKey, int aInquiryKey, int aCredentialKey, int aAddInfoTypeKey, int aAddInfoKey, string aFileName)
        {
            ArgumentList vArguments = new ArgumentList();
            vArguments.Add(new Argument() { Name = "ClientKey", Value = aClientKey.ToString() });
            vArguments.Add(new Argument() { Name = "InquiryKey", Value = aInquiryKey.ToString() });
            vArguments.Add(new Argument() { Name = "CredentialKey", Value = aCredentialKey.ToString() });
            vArguments.Add(new Argument() { Name = "AddInfoTypeKey", Value = aAddInfoTypeKey.ToString() });
            vArguments.Add(new Argument() { Name = "AddInfoKey", Value = aAddInfoKey.ToString() });
            // Only the name part of the path is sent; the local directory stays on the client.
            vArguments.Add(new Argument() { Name = "FileName", Value = Path.GetFileName(aFileName) });
            return vArguments;
        }

        private string SerializeArguments(ArgumentList aArguments)
        {
            ArgumentListXml vArgumentListXml = new ArgumentListXml();
            vArgumentListXml.ArgumentList = aArguments;
            return XmlUtilities.SerializeToXml(vArgumentListXml, typeof(ArgumentListXml));
        }

        /// <summary>
        /// A non-zero status code in the reply becomes an exception carrying its description.
        /// </summary>
        private void CheckStatus(string aReply)
        {
            StatusXml vStatusXml = (StatusXml)XmlUtilities.DeserializeFromXml(aReply, typeof(StatusXml));
            // Code 0 means success; any other code stops the upload with the service's description
            // as the message.
            if (vStatusXml.Status.Code != 0)
                throw new Exception(vStatusXml.Status.Description);
        }

        private string GetFileSize(epcvFileTransfer.FileTransfer aService, UploadType aUploadType, string aLogonXml, string aArgument)
        {
            return aUploadType == UploadType.AddInfo ? aService.GetFileSizeKSA(aLogonXml, aArgument) : aService.GetFileSizeKSF(aLogonXml, aArgument);
        }

        private string Upload(epcvFileTransfer.FileTransfer aService, UploadType aUploadType, string aLogonXml, string aArgument)
        {
            return aUploadType == UploadType.AddInfo ? aService.UploadKSA(aLogonXml, aArgument) : aService.UploadKSF(aLogonXml, aArgument);
        }
    }
}
