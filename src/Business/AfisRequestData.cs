using System;
using System.Collections.Generic;
using Weltadex.PCV.Business.AFIS;
using System.IO;
using System.ComponentModel;

namespace LorraVan.Business
{
    /// <summary>
    /// Manages file-based AFIS requests: each open request edits a ".~ksf" copy next to its ".ksf"
    /// file, and only saving copies that copy back over the original.
    /// </summary>
    public class AfisRequestData
    {
        #region Private Variables
        /// <summary>
        /// One worker serves every async list call, so a second GetAFISRequestsAsync while one is
        /// running makes RunWorkerAsync throw because the worker is busy.
        /// </summary>
        private BackgroundWorker _backgroundWorker = new BackgroundWorker();
        /// <summary>
        /// Kept so the completion handler can still reach the caller's state when an error leaves
        /// e.Result unusable.
        /// </summary>
        private AsyncUserState _asyncUserState;
        #endregion

        #region Open/Save/Delete AFIS Request

        /// <summary>
        /// A method to return the size in Bytes of a certain AFIS Request.
        /// </summary>
        /// <param name="aAFISRequest">A reference to an instance of the type Weltadex.PCV.Business.AFIS.AFISRequest.</param>
        /// <returns>A Long with the file size of the file.</returns>
        /// <example>size = GetAfisRequestSize(aRequest);</example>
        public long GetAfisRequestSize(AFISRequest aAFISRequest)
        {
            if (aAFISRequest == null)
                throw new ArgumentNullException("aAFISRequest");
            // Requests that are not file requests have no backing file and report a size of zero.
            if (aAFISRequest is AfisFileRequest)
            {
                return GetFileSize(aAFISRequest as AfisFileRequest);
            }
            return 0;
        }

        /// <summary>
        /// A method to return the size in Bytes of a certain AFIS File Request
        /// </summary>
        /// <param name="aAfisFileRequest">An instance of the type AfisFileRequest.</param>
        /// <returns>A Long with the file size.</returns>
        /// <example>size = GetFileSize(aRequest);</example>
        public long GetFileSize(AfisFileRequest aAfisFileRequest)
        {
            FileInfo vFI = null;
            // A request that has never been opened has no temp name yet, so the original file is
            // measured; after opening, the edited copy is measured.
            if (string.IsNullOrEmpty(aAfisFileRequest.TempFileName))
                vFI = new FileInfo(aAfisFileRequest.Filename);
            else
                vFI = new FileInfo(aAfisFileRequest.TempFileName);
            return vFI.Length;
        }

        /// <summary>
        /// A method to close an AFIS Request.
        /// </summary>
        /// <param name="aAFISRequest">An instance of the type Weltadex.PCV.Business.AFIS.AFISRequest.</param>
        /// <example>CloseAfisRequest(aRequest);</example>
        /// <remarks>In this method the temporary file is deleted.</remarks>
        public void CloseAfisRequest(AFISRequest aAFISRequest)
        {
            if (aAFISRequest == null)
                throw new ArgumentNullException("aAFISRequest");
            if (aAFISRequest is AfisFileRequest)
            {
                CloseAfisFileRequest(aAFISRequest as AfisFileRequest);
            }            
        }

        /// <summary>
        /// A method to close an AFIS File Request.
        /// </summary>
        /// <param name="aAfisRequest">A reference to an instance of the type AfisFileRequest.</param>
        /// <example>CloseAfisFileRequest(aRequest);</example>
        /// <remarks>In this method the temporary file is deleted.</remarks>
        internal void CloseAfisFileRequest(AfisFileRequest aAfisRequest)
        {
            // Closing twice does nothing; the flag guards against deleting a file that has already
            // gone.
            if (aAfisRequest.Opened)
            {
                // Remove the temporary file
                BRANEREXFile.FileDelete(aAfisRequest.TempFileName);
                // Set the close properties for the request
                aAfisRequest.TempFileName = aAfisRequest.Filename;
                // TempFileName now points at the original file, so later reads go to the saved
                // data rather than a deleted copy.
                aAfisRequest.Opened = false;
            }           
        }

        /// <summary>
        /// A method to cancel an open AFIS request, all changes made since the request was opened will be lost!
        /// </summary>
        /// <param name="aAfisRequest">A reference to an instance of the type AFISRequest, this instance will be replaced!</param>
        /// <example>CancelAfisRequest(aRequest);</example>
        public void CancelAfisRequest(ref AFISRequest aAfisRequest)
        {
            if (aAfisRequest == null)
                throw new ArgumentNullException("aAfisRequest");
            if (aAfisRequest is AfisFileRequest)
            {
                CancelAfisFileRequest(ref aAfisRequest);
            }
        }

        /// <summary>
        /// A method to cancel an open AFIS file request, all changes made since the file request was opened will be lost!
        /// </summary>
        /// <param name="aAfisRequest">A reference to an instance of the type AFISRequest, this instance will be replaced!</param>
        /// <example>CancelAfisFileRequest(ref aRequest);</example>
        internal void CancelAfisFileRequest(ref AFISRequest aAfisRequest)
        {
            // Cancelling only makes sense while a temp copy exists; without one there are no
            // changes to throw away.
            if (!(aAfisRequest as AfisFileRequest).Opened)
                throw new Exception("No file opened to cancel");
            // Overwrites the temp copy with the original file, which drops every unsaved edit.
            BRANEREXFile.FileCopy((aAfisRequest as AfisFileRequest).Filename, (aAfisRequest as AfisFileRequest).TempFileName);
            // Reload the AFIS request again
            string vRequestFileName = (aAfisRequest as AfisFileRequest).Filename;
            string vTempFileName = (aAfisRequest as AfisFileRequest).TempFileName;
            // A fresh instance replaces the caller's one, so in-memory edits are dropped as well
            // as file edits; callers must use the returned reference.
            AfisFileRequest vRequest = new AfisFileRequest(vRequestFileName);
            BRANEREXFile.GetAfisRequest(vRequestFileName, vRequest);
            // The reloaded request keeps the same temp path and stays open, so editing can go on
            // after the cancel.
            vRequest.TempFileName = vTempFileName;
            vRequest.Opened = true;
            aAfisRequest = vRequest;
        }

        /// <summary>
        /// A method to open an AFIS Request.
        /// </summary>
        /// <param name="aAFISRequest">An instance of the type Weltadex.PCV.Business.AFIS.AFISRequest.</param>
        /// <example>OpenAfisRequest(aRequest);</example>
        /// <remarks>In this method the AFIS request is opened so that fingerprint and demographic information can be added or removed.</remarks>
        public void OpenAfisRequest(AFISRequest aAFISRequest)
        {
            if (aAFISRequest == null)
                throw new ArgumentNullException("aAFISRequest");
            if (aAFISRequest is AfisFileRequest)
            {
                OpenFileAfisRequest(aAFISRequest as AfisFileRequest);
            }            
        }

        /// <summary>
        /// A method to open an AFIS File Request.
        /// </summary>
        /// <param name="aAfisFileRequest">An instance of the type AfisFileRequest.</param>
        /// <example>OpenFileAfisRequest(aRequest);</example>
        /// <remarks>In this method the AFIS file request is opened so that fingerprint and demographic information can be added or removed.</remarks>
        internal void OpenFileAfisRequest(AfisFileRequest aAfisFileRequest)
        {
            // Copy the file to a temporary file so all data can be saved there afterwards
            if (!aAfisFileRequest.Opened)
            {
                // Create a new filename for a temporary file                
                string vNewFilename = Path.Combine(Path.GetDirectoryName(aAfisFileRequest.Filename), Path.ChangeExtension(Path.GetFileName(aAfisFileRequest.Filename), ".~ksf"));
                // Same folder and name as the request, with the extension changed, e.g.
                // "C:\req\abc.ksf" becomes "C:\req\abc.~ksf".
                aAfisFileRequest.TempFileName = vNewFilename;
                // Copy the database file
                BRANEREXFile.FileCopy(aAfisFileRequest.Filename, vNewFilename);
                // Determine the filesize of the new temp file
                aAfisFileRequest.FileSize = GetFileSize(aAfisFileRequest);
                // Determine the identifier for the selected request
                aAfisFileRequest.FileIdentifier = BRANEREXFile.GetIdentifier(aAfisFileRequest.Filename);
                // Set last, so if a copy or read above throws, the request still counts as closed
                // and the next open tries again.
                aAfisFileRequest.Opened = true;
            }
        }

        /// <summary>
        /// A method to Delete an AFIS Request.
        /// </summary>
        /// <param name="aAFISRequest">An instance of the type Weltadex.PCV.Business.AFIS.AFISRequest.</param>
        /// <example>DeleteAfisRequest(aRequest);</example>
        /// <remarks>In this method the AFIS request is deleted.</remarks>
        public void DeleteAfisRequest(AFISRequest aAFISRequest)
        {
            if (aAFISRequest == null)
                throw new ArgumentNullException("aAFISRequest");
            if (aAFISRequest is AfisFileRequest)
            {
                DeleteFileAfisRequest(aAFISRequest as AfisFileRequest);
            }            
        }

        /// <summary>
        /// A method to Delete an AFIS File Request.
        /// </summary>
        /// <param name="aAfisFileRequest">An instance of the type AfisFileRequest.</param>
        /// <example>DeleteFileAfisRequest(aRequest);</example>
        /// <remarks>In this method the AFIS file request and its temporary file are deleted.</remarks>
        internal void DeleteFileAfisRequest(AfisFileRequest aAfisFileRequest)
        {
            // Delete the temporary file if it exists
            if (!string.IsNullOrEmpty(aAfisFileRequest.TempFileName) && File.Exists(aAfisFileRequest.TempFileName))
            {
                // Deleted first so no orphaned ".~ksf" copy is left beside a request that no
                // longer exists.
                BRANEREXFile.FileDelete(aAfisFileRequest.TempFileName);
            }
            // Delete the file
            BRANEREXFile.FileDelete(aAfisFileRequest.Filename);
        }

        /// <summary>
        /// A method to save an AFIS Request.
        /// </summary>
        /// <param name="aAFISRequest">An instance of the type Weltadex.PCV.Business.AFIS.AFISRequest.</param>
        /// <example>SaveAfisRequest(aRequest);</example>
        public void SaveAfisRequest(AFISRequest aAFISRequest)
        {
            if (aAFISRequest == null)
                throw new ArgumentNullException("aAFISRequest");
            if (aAFISRequest is AfisFileRequest)
            {
                SaveFileAfisRequest(aAFISRequest as AfisFileRequest);
            }
        }

        /// <summary>
        /// A method to save an AFIS File Request.
        /// </summary>
        /// <param name="aAfisFileRequest">An instance of the type AfisFileRequest.</param>
        /// <example>SaveFileAfisRequest(aRequest);</example>
        internal void SaveFileAfisRequest(AfisFileRequest aAfisFileRequest)
        {
            // Saving writes to the temp copy, so a request that was never opened has nowhere to
            // write.
            if (!aAfisFileRequest.Opened)
                throw new System.Exception("No file opened to save");
            // The request is written into the temp file first and then that whole file replaces
            // the original, so the original is only touched once the write has succeeded.
            BRANEREXFile.PutAfisRequest(aAfisFileRequest.TempFileName, aAfisFileRequest);
            aAfisFileRequest.FileSize = GetFileSize(aAfisFileRequest);
            // Copy the temp file over the original one to save it
            BRANEREXFile.FileCopy(aAfisFileRequest.TempFileName, aAfisFileRequest.Filename);
        }

        /// <summary>
        /// Moves a newly created request from its temp location into a folder and reopens it there;
        /// the caller's reference is replaced with the reopened request.
        /// </summary>
        public void SaveNewFileAfisRequest(ref AFISRequest aAFISRequest, Location aLocation, Folder aDestinationFolder)
        {
            // Save the AFIS request to its temp file
            SaveAfisRequest(aAFISRequest);
            // Determine the new filename

            AfisFileRequest vFileRequest = aAFISRequest as AfisFileRequest;
            Folder vFolder = null;
            string vNewFilename = string.Empty;
            // Without a destination the location's first FingerPrints subfolder is used; if there
            // is none, vFolder stays null and the path step throws.
            if (aDestinationFolder == null)
            {
                // Find the fingerprints folder of the location
                foreach (Folder vSubFolder in aLocation.RootFolder.Folders)
                {
                    if (vSubFolder.Type == FolderType.FingerPrints)
                    {
                        vFolder = vSubFolder;
                        break;
                    }
                }
                vNewFilename = Path.Combine(aLocation.Reference, vFolder.Name);
            }
            else
            {
                // Walks up the parents to build the relative path, e.g. folders "A" > "B" > "C"
                // give "A\B\C" under the location reference.
                Folder vParentFolder = aDestinationFolder.ParentFolder;
                vNewFilename = aDestinationFolder.Name;
                while (vParentFolder != null)
                {
                    vNewFilename = Path.Combine(vParentFolder.Name, vNewFilename);
                    vParentFolder = vParentFolder.ParentFolder;
                }
                vNewFilename = Path.Combine(aDestinationFolder.Location.Reference, vNewFilename);
            }
            // The file keeps its GUID-based name, so a file already at the target path is
            // overwritten by the copy.
            vNewFilename = Path.Combine(vNewFilename,Path.GetFileName(vFileRequest.Filename));
            BRANEREXFile.FileCopy(vFileRequest.Filename, vNewFilename);
            // Delete the temporary file and the original file
            BRANEREXFile.FileDelete((aAFISRequest as AfisFileRequest).Filename);
            BRANEREXFile.FileDelete((aAFISRequest as AfisFileRequest).TempFileName);
            // Load the new request
            AfisFileRequest vNewRequest = new AfisFileRequest(vNewFilename);
            BRANEREXFile.GetAfisRequest(vNewFilename, vNewRequest);
            // Open the request again
            OpenAfisRequest(vNewRequest);
            // Save the new request to the reference of the parameter
            aAFISRequest = vNewRequest;            
        }

        /// <summary>
        /// Creates an empty request in the system temp folder under a 32-character hex GUID name
        /// with the dashes removed; it stays there until SaveNewFileAfisRequest moves it.
        /// </summary>
        public AFISRequest CreateAfisRequest()
        {
            string vRequestId = Guid.NewGuid().ToString();
            vRequestId = vRequestId.Replace("-", "");
            string vFileName = Path.Combine(Path.GetTempPath(),vRequestId + ".ksf");
            // Create a file
            return CreateFileAfisRequest(vFileName);
        }

        /// <summary>
        /// Writes an empty request to disk and reads it back, so the returned object matches the
        /// file; it is returned already open.
        /// </summary>
        internal AfisFileRequest CreateFileAfisRequest(string aFileName)
        {
            AFISRequest vRequest = new AfisFileRequest(aFileName);
            SaveAfisRequestToFile(vRequest, aFileName);
            AfisFileRequest vNewRequest = GetAfisRequestFromFile(aFileName) as AfisFileRequest;
            OpenFileAfisRequest(vNewRequest);
            return vNewRequest;
        }

        /// <summary>
        /// A method to get an AFIS request from a file (.ksf) file.
        /// </summary>
        /// <param name="aFileName">A string with the filename of an AFIS file request.</param>
        /// <returns>An instance of the type AFISRequest.</returns>
        public AFISRequest GetAfisRequestFromFile(string aFileName)
        {
            if (string.IsNullOrEmpty(aFileName))
                throw new ArgumentNullException("aFilename");
            if (!File.Exists(aFileName))
                throw new FileNotFoundException(aFileName);
            AfisFileRequest vRequest = new AfisFileRequest(aFileName);
            BRANEREXFile.GetAfisRequest(aFileName, vRequest);
            // Measured before the request is opened, so this is the size of the original file.
            vRequest.FileSize = GetFileSize(vRequest);
            return vRequest;
        }

        /// <summary>
        /// A method to save an AFIS Request to a file (.ksf) file.
        /// </summary>
        /// <param name="aAFISRequest">An instance of the type AFISRequest.</param>
        public void SaveAfisRequestToFile(AFISRequest aAFISRequest, string aFileName)
        {
            if (string.IsNullOrEmpty(aFileName))
                throw new ArgumentNullException("aFilename");
            if (aAFISRequest == null)
                throw new ArgumentNullException("aAFISRequest");
            BRANEREXFile.PutAfisRequest(aFileName, aAFISRequest);            
        }
        #endregion

        #region Fingerprints

        /// <summary>
        /// A method to add a fingerprint to an AFIS Request.
        /// </summary>
        /// <param name="aAFISRequest">A reference to an instance of the type AFIS Request.</param>
        /// <param name="aFingerPrint">A Byte array with the fingerprint image.</param>
        /// <example>AddFingerprint(aRequest, vFpImage);</example>
        public void AddFingerPrint(AFISRequest aAFISRequest, byte[] aFingerPrint)
        {
            // Any request that is not a file request becomes null here, and the next line throws
            // NullReferenceException.
            AfisFileRequest vAfisFileRequest = aAFISRequest as AfisFileRequest;
            if (!vAfisFileRequest.Opened)
            {
                throw new System.Exception("Request must be open for adding a fingerprint");
            }
            // Edits go only to the temp copy; the original changes only on save.
            BRANEREXFile.SetFingerPrint(vAfisFileRequest.TempFileName, aFingerPrint);
            // The size is refreshed so it matches the temp file after the edit.
            aAFISRequest.FileSize = GetFileSize(vAfisFileRequest);
        }        

        /// <summary>
        /// A method to retreive the fingerprint of an AFIS request
        /// </summary>
        /// <param name="aAFISRequest">A reference to an instance of the type AFIS Request.</param>
        /// <returns>An array of bytes that contain the fingerprint image.</returns>
        /// <example>byte[] vFpImage = GetFingerPrint(aRequest);</example>
        public byte[] GetFingerPrint(AFISRequest aAFISRequest)
        {
            AfisFileRequest vAfisFileRequest = aAFISRequest as AfisFileRequest;
            if (string.IsNullOrEmpty(vAfisFileRequest.TempFileName))
                return BRANEREXFile.GetFingerPrint(vAfisFileRequest.Filename);
            else
                return BRANEREXFile.GetFingerPrint(vAfisFileRequest.TempFileName);
        }

        /// <summary>
        /// A method to delete a fingerprint from an AFIS Request.
        /// </summary>
        /// <param name="aAFISRequest">A reference to an instance of the type AFIS Request.</param>
        /// <example>DeleteFingerPrint(aRequest);</example>
        public void DeleteFingerPrint(AFISRequest aAFISRequest)
        {
            AfisFileRequest vAfisFileRequest = aAFISRequest as AfisFileRequest;
            if (!vAfisFileRequest.Opened)
            {
                throw new System.Exception("Request must be open for editing");
            }
            BRANEREXFile.DeleteFingerPrint(vAfisFileRequest.TempFileName);
            aAFISRequest.FileSize = GetFileSize(vAfisFileRequest);            
        } 
        #endregion

        #region Helper methods...
        /// <summary>
        /// Determines if a file already exists and then get a new name
        /// </summary>
        /// <param name="aFilename">A string with the current filename</param>
        /// <returns>A string with the new name for the newly created file</returns>
        /// <example>Filename = NewFileName(Filename)</example>
        internal string NewFileName(string aFilename)
        {
            // Tries fresh GUID names until one is free, keeping the folder and extension; a name
            // that does not exist is returned unchanged.
            if (File.Exists(aFilename))
            {
                string vRequestId = Guid.NewGuid().ToString();
                vRequestId = vRequestId.Replace("-", "");
                string vNewFileName = Path.Combine(Path.GetDirectoryName(aFilename), vRequestId + Path.GetExtension(aFilename));
                return NewFileName(vNewFileName);
            }
            return aFilename;
        }
        #endregion

        #region Get List of AFIS Requests

        public Weltadex.PCV.Business.AFIS.AFISRequestlist GetAFISRequests(Folder aFolder)
        {
            // Only file locations are supported; any other location type throws.
            if (aFolder.Location.Type == LocationType.File)
            { 
                 return this.GetAFISFileRequests(aFolder);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void GetAFISRequestsAsync(Folder aFolder, AsyncUserState aUserState)
        {
            // A call while a listing runs is refused before any handler is attached, so every run
            // has exactly one subscription; the handlers remove themselves when they run.
            if (_backgroundWorker.IsBusy) throw new InvalidOperationException("A listing of requests is still running.");
            _asyncUserState = aUserState;
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
            object[] vArguments = new object[2];
            vArguments[0] = aFolder;
            vArguments[1] = aUserState;
            _backgroundWorker.RunWorkerAsync(vArguments);
        }

        void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only the completion handler is removed here; DoWork removes its own handler when it
            // starts.
            _backgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
            AsyncCompletedEventArgs vEventData = new AsyncCompletedEventArgs();
            // On error e.Result must not be read, because it throws, so the stored state is used
            // instead.
            AsyncUserState vUserState = e.Error == null ? (e.Result as object[])[1] as AsyncUserState : _asyncUserState;
            try
            {
                if (e.Error == null)
                    vEventData.Result = (e.Result as object[])[0];
                vEventData.Cancelled = e.Cancelled;
                vEventData.Error = e.Error;
                vEventData.UserState = vUserState;
            }
            catch (Exception vError)
            {
                vEventData.Error = vError;
            }
            finally
            {
                // The callback runs even when building the event data fails, so the caller always
                // hears once per run.
                if (vUserState != null && vUserState.Delegate != null)
                    vUserState.Delegate(vEventData);
            }
        }

        void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _backgroundWorker.DoWork -= new DoWorkEventHandler(_backgroundWorker_DoWork);
            Folder vFolder = (e.Argument as object[])[0] as Folder;
            AsyncUserState vUserState = (e.Argument as object[])[1] as AsyncUserState;
            Weltadex.PCV.Business.AFIS.AFISRequestlist vRequestList = GetAFISFileRequests(vFolder);            
            // The folder is added as a third element, but the completion handler only reads
            // elements 0 and 1.
            Object[] vResult = new Object[3] { vRequestList, vUserState, vFolder };
            e.Result = vResult;
        }

        public Weltadex.PCV.Business.AFIS.AFISRequestlist GetAFISFileRequests(Folder aFolder)
        {
            string vFolderPath = aFolder.Name;
            Folder vFolder = aFolder.ParentFolder;
            while (vFolder != null)
            {
                vFolderPath = Path.Combine(vFolder.Name, vFolderPath);
                vFolder = vFolder.ParentFolder;
            }
            vFolderPath = Path.Combine(aFolder.Location.Reference, vFolderPath);
            Weltadex.PCV.Business.AFIS.AFISRequestlist vRequests = new Weltadex.PCV.Business.AFIS.AFISRequestlist();

            DirectoryInfo vDirectoryInfo = new DirectoryInfo(vFolderPath);
            // Only the top folder is searched, and ".~ksf" temp copies do not match this pattern.
            FileInfo[] vFileInfos = vDirectoryInfo.GetFiles("*.ksf");
            foreach (FileInfo vFileInfo in vFileInfos)
            {
                // Check first if the file still exists, menwile the user can delete files already...
                if (!File.Exists(vFileInfo.FullName))
                {
                    // File has been deleted in the meantime, so go to the next one.
                    continue;
                }
                // Get the AFIS request from the next file.
                Weltadex.PCV.Business.AFIS.AFISRequest vRequest = GetAfisRequestFromFile(vFileInfo.FullName);
                // Replaces the size from GetAfisRequestFromFile with the length taken when the
                // folder was listed.
                vRequest.FileSize = vFileInfo.Length;
                vRequests.Add(vRequest);
            }
            return vRequests;
        }

        public long GetAFISRequestSize(AFISRequest aRequest)
        {
            if (aRequest == null)
                throw new ArgumentNullException("aRequest");
            if (aRequest is AfisFileRequest)
            {
                return GetAFISFileSize(aRequest as AfisFileRequest);
            }
            return 0;
        }

        public long GetAFISFileSize(AfisFileRequest aRequest)
        {
            // Like GetFileSize, a request without a temp name gives the size of its original file.
            FileInfo info = new FileInfo(string.IsNullOrEmpty(aRequest.TempFileName) ? aRequest.Filename : aRequest.TempFileName);
            return info.Length;
        }

        /// <summary>
        /// Counts ".ksf" files in the folder without reading them; the path is built the same way
        /// as in GetAFISFileRequests.
        /// </summary>
        public int GetAFISRequestCount(Folder aFolder)
        {
            string vFolderPath = aFolder.Name;
            Folder vFolder = aFolder.ParentFolder;
            while (vFolder != null)
            {
                vFolderPath = Path.Combine(vFolder.Name, vFolderPath);
                vFolder = vFolder.ParentFolder;
            }
            vFolderPath = Path.Combine(aFolder.Location.Reference, vFolderPath);

            string[] vFilePaths = Directory.GetFiles(vFolderPath, "*.ksf");
            return vFilePaths.Length;
        }
        #endregion        
    }
}
