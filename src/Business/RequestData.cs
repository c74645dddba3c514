/*
 * Manages background-check requests stored as local files and exchanges them with remote XML web
 * services. A file request is edited through a working copy. Opening copies the main file to a
 * sibling whose extension gets a "~" after the dot, and every edit to documents, prerequisite
 * documents, fingerprints and fingerprint-system data goes into that copy. Saving writes the
 * fields into the copy and copies it back over the main file, while closing deletes the copy, so
 * Open must come before any edit method and Save after it to keep changes. Folder paths are built
 * by walking ParentFolder links up to the root and prefixing the location's Reference. Remote
 * calls serialize a logon and an argument object to XML strings, call a new service proxy and
 * deserialize the reply; a non-zero status code becomes an exception, and async variants hand an
 * AsyncCompletedEventArgs to the delegate held in the caller's AsyncUserState.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;


// LorraVan Business specific
using LorraVan.Business.epcvOnline;
using LorraVan.Business.epcvRequest;
using LorraVan.Support;
using LorraVan.Support.Exceptions;

namespace LorraVan.Business
{
    public class RequestData
    {
        /// <summary>
        /// Opens the request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        public void OpenRequest(Request aRequest)
        {
            // Dispatches on the runtime type; a request that is not a FileRequest is left unopened
            // without any error.
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            
            if (aRequest is FileRequest) {
                OpenFileRequest(aRequest as FileRequest);
            }
            
        }

        /// <summary>
        /// Opens the file request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        internal void OpenFileRequest(FileRequest aRequest)
        {

            // Opening an already opened request does nothing, so a second open never recopies the
            // main file over unsaved edits in the working copy.
            if (!aRequest.Opened) {
                // The working copy sits beside the main file with "~" inserted after the
                // extension's dot: C:\Requests\req.branerex has extension ".branerex", which becomes
                // ".~branerex", so the copy is C:\Requests\req.~branerex.
                string vNewFileName = Path.Combine(Path.GetDirectoryName(aRequest.Filename), Path.ChangeExtension(Path.GetFileName(aRequest.Filename), Path.GetExtension(aRequest.Filename).Replace(".", ".~")));
                aRequest.TempFileName = vNewFileName;
                // The copy is taken before Opened is set, so a copy that throws leaves the request
                // marked as not opened.
                BRANEREXFile.FileCopy(aRequest.Filename, vNewFileName);
                
                // Identifier is read from the main file, not from the working copy.
                aRequest.Identifier = BRANEREXFile.GetIdentifier(aRequest.Filename);
                aRequest.Opened = true;
            }    
        }

        /// <summary>
        /// Closes the request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        public void CloseRequest(Request aRequest)
        {
            // Only FileRequest instances are closed; other request types pass through untouched.
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            
            if (aRequest is FileRequest) {
                CloseFileRequest(aRequest as FileRequest);
            }
        }

        /// <summary>
        /// Closes the file request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        internal void CloseFileRequest(FileRequest aRequest)
        {

            // Closing without a prior save discards every edit made since opening, because only
            // the working copy held them.
            if (aRequest.Opened)
            {
                BRANEREXFile.FileDelete(aRequest.TempFileName);
                // Pointing TempFileName back at the main file keeps GetFileSize, GetFingerPrint
                // and the other reads that use TempFileName working on a closed request.
                aRequest.TempFileName = aRequest.Filename;
                aRequest.Opened = false;
            }

        }

        /// <summary>
        /// Cancels the request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        public void CancelRequest(ref Request aRequest)
        {
            // Takes the request by ref because the file variant replaces the caller's object with
            // a fresh one reloaded from disk.
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            
            if (aRequest is FileRequest) {
                CancelFileRequest(ref aRequest);
            }
        }

        /// <summary>
        /// Cancels the file request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        internal void CancelFileRequest(ref Request aRequest)
        {
            // Cancelling needs an open working copy to reset.
            if (!(aRequest as FileRequest).Opened) throw new Exception("No file opened to cancel");
            // Overwrites the working copy with the main file, throwing away unsaved edits while
            // the request stays open.
            BRANEREXFile.FileCopy((aRequest as FileRequest).Filename, (aRequest as FileRequest).TempFileName);

            string vFileName = (aRequest as FileRequest).Filename;
            string vTempFileName = (aRequest as FileRequest).TempFileName;

            // The in-memory object may also hold unsaved field changes, so a new object is loaded
            // from the main file instead of reusing it.
            FileRequest vFileRequest = new FileRequest(vFileName);
            BRANEREXFile.GetRequest(vFileName, vFileRequest);
            // The new object takes over the existing working copy and the opened state, so the
            // caller can keep editing after the reset.
            vFileRequest.TempFileName = vTempFileName;
            vFileRequest.Opened =true;
           
            // Replaces the caller's reference; any other reference to the old object still sees
            // its discarded field values.
            aRequest = vFileRequest;
            
        }

        /// <summary>
        /// Saves the request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        public void SaveRequest(Request aRequest)
        {
            // The size is read after saving, so it reflects the working copy as written.
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            
            if (aRequest is FileRequest) {
                SaveFileRequest(aRequest as FileRequest);
                aRequest.FileSize = GetRequestSize(aRequest);
            }

        }


        /// <summary>
        /// Saves the file request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        internal void SaveFileRequest(FileRequest aRequest)
        {
            // A request that is not open has no working copy to write into, so saving it throws.
            if (!aRequest.Opened) throw new Exception("No file opened to save");

            // Fields go into the working copy first, so the copy that follows carries both the
            // field edits and the attached content to the main file.
            BRANEREXFile.PutRequest(aRequest.TempFileName, aRequest);
            // The working copy is kept, so the request stays open and editable after saving.
            BRANEREXFile.FileCopy(aRequest.TempFileName, aRequest.Filename);
        }

        /// <summary>
        /// Moves the file request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aFolder">The folder.</param>
        internal void MoveFileRequest(FileRequest aRequest, Folder aFolder)
        {
            // Only requests that are not open are moved; the working copy of an open request would
            // otherwise stay at the old location.
            if (aRequest.Opened) throw new Exception("Cannot clone a open request");
            // Starting from the target folder's own name, each ancestor's name is prepended:
            // folder Sent under Archive, which has no parent, gives Archive\Sent.
            string vFilePath = aFolder.Name;

            Folder vFolder = aFolder.ParentFolder;

            for (; vFolder != null; vFolder = vFolder.ParentFolder)
            {
                vFilePath = Path.Combine(vFolder.Name, vFilePath);
            }

            // The location's Reference becomes the root: with Reference C:\Requests the example
            // becomes C:\Requests\Archive\Sent, and the request's file name is then appended.
            vFilePath = Path.Combine(aFolder.Location.Reference, vFilePath);
            vFilePath = Path.Combine(vFilePath, Path.GetFileName(aRequest.Filename));

            // The file is moved before Filename is updated, so a failed move leaves the request
            // pointing at its original file.
            BRANEREXFile.FileMove(aRequest.Filename, vFilePath);

            aRequest.Filename = vFilePath;
        }

        /// <summary>
        /// Deletes the request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        public void DeleteRequest(Request aRequest)
        {
            // Requests that are not FileRequest instances are ignored.
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            
            if (aRequest is FileRequest) {
                DeleteFileRequest(aRequest as FileRequest);
            }
        }

        /// <summary>
        /// Deletes the file request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        internal void DeleteFileRequest(FileRequest aRequest)
        {

            // The working copy is removed first when one is named and present on disk; a request
            // that was never opened may have no TempFileName.
            if (!string.IsNullOrEmpty(aRequest.TempFileName) && File.Exists(aRequest.TempFileName))
                {
                    BRANEREXFile.FileDelete(aRequest.TempFileName);
                }

             // The main file is deleted whether or not a working copy existed.
             BRANEREXFile.FileDelete(aRequest.Filename);
                
        }

        /// <summary>
        /// Clones the request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aDestination">The destination.</param>
        /// <returns></returns>
        public Request CloneRequest(Request aRequest, Folder aDestination)
        {
            // Returns null for request types other than FileRequest.
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            
            if (aRequest is FileRequest) {
                return CloneFileRequest(aRequest as FileRequest, aDestination);
            }
            else
                return null;
        }

        /// <summary>
        /// Clones the file request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aDestination">The destination.</param>
        /// <returns></returns>
        internal FileRequest CloneFileRequest(FileRequest aRequest, Folder aDestination)
        {
            // Only requests that are not open can be cloned, so the copy is always taken from the
            // saved main file.
            if (aRequest.Opened) throw new Exception("Cannot clone a open request");

            // The clone is placed in the destination folder under the first unused name that
            // NewFileName finds.
            string vNewFileName = NewFileName(Path.Combine(new LocationMethods().GetFolderFullPath(aDestination), Path.GetFileName(aRequest.Filename)), 0);
            FileRequest vNewRequest = new FileRequest(vNewFileName);
            
            BRANEREXFile.FileCopy(aRequest.Filename,vNewRequest.Filename);
            // The clone is reloaded from its own file, so it carries the saved state; no working
            // copy is made for it, so it needs OpenRequest before any edit.
            BRANEREXFile.GetRequest(vNewRequest.Filename, vNewRequest);

            return vNewRequest;
        }

        /// <summary>
        /// Clones a file request into a new file beside the source and returns it; returns null for
        /// other request types.
        /// </summary>
        public Request CloneRequest(Request aRequest)
        {
            if (aRequest == null) throw new ArgumentNullException("aRequest");

            if (aRequest is FileRequest)
            {
                return CloneFileRequest(aRequest as FileRequest);
            }
            else
                return null;
        }

        /// <summary>
        /// Returns aFilename unchanged when no such file exists; otherwise it appends the counter
        /// to the name without its extension and checks again recursively. With aCounter 0, an
        /// existing req.branerex gives req0.branerex, and if that exists too the next round appends the
        /// counter again to give req00.branerex, continuing until a free name appears.
        /// </summary>
        internal string NewFileName(string aFilename,int aCounter)
        {
            if (System.IO.File.Exists(aFilename))
            {
                string vNewFileName = Path.Combine(Path.GetDirectoryName(aFilename), Path.GetFileNameWithoutExtension(aFilename) + aCounter.ToString() + Path.GetExtension(aFilename));
                return NewFileName(vNewFileName, aCounter++);
            }
            else
                return aFilename;
        }
        /// <summary>
        /// Copies a request that is not open into a new file beside the source and returns it
        /// loaded from that copy, without a working copy.
        /// </summary>
        internal FileRequest CloneFileRequest(FileRequest aRequest)
        {
            if (aRequest.Opened) throw new Exception("Cannot clone a open request");

            string vNewFileName = NewFileName(aRequest.Filename, 0);
            FileRequest vNewRequest = new FileRequest(vNewFileName);

            BRANEREXFile.FileCopy(aRequest.Filename, vNewRequest.Filename);
            BRANEREXFile.GetRequest(vNewRequest.Filename, vNewRequest);

            return vNewRequest;
        }

        /// <summary>
        /// Submits the request async.
        /// </summary>
        /// <param name="aUserState">State of the user.</param>
        public void SubmitRequestAsync(UserLogon aLogon, Request aRequest, AsyncUserState aUserState)
        {
            // The logon and the request are sent as XML strings produced by serializing their
            // wrapper classes.
            LogonXml vLogonXml = new LogonXml(aLogon);
            string vLogonXmlString = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));
            PutRequestXml vRequestXml = new PutRequestXml(aRequest);
            string vRequestXmlString = XmlUtilities.SerializeToXml(vRequestXml, typeof(PutRequestXml));

            // A new proxy per call lets the completion handler detach from exactly the proxy that
            // raised it.
            epcvRequestService vService = new epcvRequestService();
            vService.branerexPutRequestCompleted += new branerexPutRequestCompletedEventHandler(this.vService_branerexPutRequestCompleted);
            // aUserState travels with the call and comes back as e.UserState in
            // vService_branerexPutRequestCompleted, which hands it and the outcome to its Delegate.
            vService.branerexPutRequestAsync(vLogonXmlString, vRequestXmlString, aUserState);
        }

        /// <summary>
        /// Submits the request.
        /// </summary>
        public Request SubmitRequest(UserLogon aLogon, Request aRequest)
        {
            // Synchronous submit; blocks until the service replies.
            LogonXml vLogonXml = new LogonXml(aLogon);
            string vLogonXmlString = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));
            PutRequestXml vRequestXml = new PutRequestXml(aRequest);
            string vRequestXmlString = XmlUtilities.SerializeToXml(vRequestXml, typeof(PutRequestXml));

            epcvRequestService vService = new epcvRequestService();
            // The reply is an XML string carrying a status and the request as the service recorded
            // it.
            string vResult = vService.branerexPutRequest(vLogonXmlString, vRequestXmlString);
            
            PutRequestResultXml vResultXml = XmlUtilities.DeserializeFromXml(vResult, typeof(PutRequestResultXml)) as PutRequestResultXml;
            // Any non-zero status code becomes an exception whose message is the service's
            // description.
            if (vResultXml.Status.Code != 0) throw new Exception(vResultXml.Status.Description);
         
            // Returns the service's copy of the request, not aRequest; the local file is not
            // updated here.
            return vResultXml.Request;
        }

        /// <summary>
        /// Handles the branerexPutRequestCompleted event of the vService control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LorraVan.Business.epcvRequest.branerexPutRequestCompletedEventArgs"/> instance containing the event data.</param>
        private void vService_branerexPutRequestCompleted(object sender, branerexPutRequestCompletedEventArgs e)
        {
            (sender as epcvRequestService).branerexPutRequestCompleted -= new branerexPutRequestCompletedEventHandler(vService_branerexPutRequestCompleted);
            // The handler has already detached itself from the proxy that raised it. The finally
            // block below always calls the caller's delegate, whether the call succeeded, failed
            // or was cancelled.
            AsyncCompletedEventArgs vArgs = new AsyncCompletedEventArgs();
            // A direct cast, so a user state of any other type throws InvalidCastException before
            // the try block.
            AsyncUserState vUserState = (AsyncUserState)e.UserState;

            try
            {
                //Allocate the event data here we know we have all we need
                vArgs.Cancelled = e.Cancelled;
                // Transport errors and cancellation are passed on as they are; the early return
                // that follows on either still runs the finally block, so the delegate sees them
                // with no Result.
                vArgs.Error = e.Error;
                // Here the whole AsyncUserState is passed on, whereas the get handlers pass only
                // its Object.
                vArgs.UserState = vUserState;
                
                // If the user cancelled or there was an error we jump out - do not need to decorate any more
                if (vArgs.Cancelled || vArgs.Error != null) return;

                // Shouldnt need to put this whole thing in below code too but sometimes exceptions thrown late in response
                // and completed event raised in weird circumstance... probably a bug.
                try
                {
                    // Parsing and the status check are wrapped so that a malformed reply or a
                    // non-zero status code reaches the delegate as vArgs.Error instead of escaping
                    // on the callback thread.
                    PutRequestResultXml vResultXml = (PutRequestResultXml)XmlUtilities.DeserializeFromXml(e.Result, typeof(PutRequestResultXml));
                    if (vResultXml.Status.Code != 0) throw new Exception(vResultXml.Status.Description);

                    // On success Result holds the service's copy of the request.
                    vArgs.Result = vResultXml.Request;
                }
                catch (Exception vError)
                {
                    vArgs.Error = vError;
                }
            }
            finally
            {
                // Runs on every path, including the early return; with no delegate set, the
                // outcome is dropped.
                if (vUserState != null && vUserState.Delegate != null) vUserState.Delegate(vArgs);
            }
        }

        /// <summary>
        /// Creates the request.
        /// </summary>
        /// <returns></returns>
        public Request CreateFileRequest(string aFileName)
        {
            // A blank request is written to aFileName first, so the file exists before it is
            // reloaded and opened.
            Request vNewRequest = new FileRequest();
            
            // Save the new request.

            SaveRequestToFile(vNewRequest, aFileName);
            vNewRequest.Identifier = BRANEREXFile.GetIdentifier(aFileName);

            // The returned object is the one reloaded from disk and opened, so it has a working
            // copy and its Identifier is set by OpenFileRequest.
            FileRequest vRequest = GetRequestFromFile(aFileName) as FileRequest;
            OpenFileRequest(vRequest);

            return vRequest;
        }

        /// <summary>
        /// Creates the request.
        /// </summary>
        /// <returns></returns>
        public Request CreateRequest()
        {
            // The default extension for ordinary requests; GetFileRequests and GetRequestCount
            // pick up only .branerex files.
            return CreateRequest(".branerex");
        }

        /// <summary>
        /// Creates, saves and opens a blank request in a uniquely named file under the system temp
        /// path, using the given extension.
        /// </summary>
        public Request CreateRequest(string aFileExtension)
        {
            // Removing the hyphens leaves the GUID's 32 hex digits, which become the file's base
            // name.
            string vRequestId = System.Guid.NewGuid().ToString();
            vRequestId = vRequestId.Replace("-", "");
            string vRequestFileName = Path.Combine(Path.GetTempPath(), vRequestId + aFileExtension);

            return CreateFileRequest(vRequestFileName);
        }

        /// <summary>
        /// Creates the request.
        /// </summary>
        /// <returns></returns>
        public Request CreateFingerRequest()
        {
            // Fingerprint requests use .ksf, so the folder methods that match *.branerex neither list
            // nor count them.
            return CreateRequest(".ksf");
        }

        /// <summary>
        /// Unlocks the request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        public void UnlockRequest(Request aRequest)
        {
            // The lock path is the request's file name with "~" put before its extension;
            // Path.ChangeExtension adds the dot, so req.branerex gives req.~branerex and req.ksf
            // req.~ksf, the same paths OpenFileRequest uses for the working copy.
            string vLockFile = (aRequest as FileRequest).Filename;
            vLockFile = Path.ChangeExtension(vLockFile, Path.GetExtension(vLockFile).Replace(".", "~"));
            // Deleting only when the file is present makes the call harmless for requests without
            // one.
            if (File.Exists(vLockFile)) File.Delete(vLockFile);
        }

        /// <summary>
        /// Updates the request key.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aResultXml">The result XML.</param>
        private void UpdateRequestKey(Request aRequest, PutRequestResultXml aResultXml)
        {
            // Takes the key the service assigned and writes the request straight into its main
            // file, bypassing the working copy.
            aRequest.RequestKey = aResultXml.Request.RequestKey;
            BRANEREXFile.PutRequest((aRequest as FileRequest).Filename,aRequest);

        }

        public void UpdateRequest(Request aRequest)
        {
            // Writes the request's fields directly to the main file, not the working copy; a later
            // SaveRequest on an open request copies the working copy over this file and replaces
            // what was written here.
            BRANEREXFile.PutRequest((aRequest as FileRequest).Filename, aRequest);
        }
        /// <summary>
        /// Gets the request from a file.
        /// </summary>
        /// <param name="aFileName">Name of the file.</param>
        /// <returns></returns>
        public Request GetRequestFromFile(string aFileName)
        {
            // An empty name is rejected with ArgumentNullException, just like a null one.
            if (string.IsNullOrEmpty(aFileName)) throw new ArgumentNullException("aFilename");
            if (!File.Exists(aFileName)) throw new FileNotFoundException(aFileName);

            // Loading does not call OpenFileRequest, so no working copy is made here.
            FileRequest vRequest = new FileRequest(aFileName);
            BRANEREXFile.GetRequest(aFileName, vRequest);
            return vRequest;
        }

        /// <summary>
        /// Saves the request to a file.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aFileName">Name of the file.</param>
        public void SaveRequestToFile(Request aRequest, string aFileName)
        {
            // Both arguments are checked before anything is written.
            if (string.IsNullOrEmpty(aFileName)) throw new ArgumentNullException("aFilename");
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            // Writes the request's fields into the given file; unlike SaveRequest this involves no
            // working copy and accepts any Request.
            BRANEREXFile.PutRequest(aFileName, aRequest);
        }
        
        /// <summary>
        /// Saves the new request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aLocation">The location.</param>
        /// <param name="aDestinationFolder">The destination folder.</param>
        public void SaveNewRequest(ref Request aRequest,Location aLocation, Folder aDestinationFolder)
        {
            // The working copy is first saved to the current main file; this throws when the
            // request is not open.
            SaveRequest(aRequest);
            FileRequest vRequest = aRequest as FileRequest;

            Folder vDestinationFolder = null;
            string vFilePath = string.Empty;

            // With no destination given, the first folder of type Draft directly under the
            // location's root folder is used.
            if (aDestinationFolder == null)
            {
                foreach (Folder vFolder in aLocation.RootFolder.Folders)
                {
                    if (vFolder.Type == FolderType.Draft)
                    {
                        vDestinationFolder = vFolder;
                        break;
                    }
                }

                // Only the draft folder's own name is appended to Reference, since it was found
                // directly under the root.
                vFilePath = Path.Combine(aLocation.Reference, vDestinationFolder.Name);
            }
            else
            {
                // Otherwise the path is built as in MoveFileRequest: each ancestor's name is
                // prepended, then the destination's own location Reference.
                Folder vFolder = aDestinationFolder.ParentFolder;
                vFilePath = aDestinationFolder.Name;

                for (; vFolder != null; vFolder = vFolder.ParentFolder)
                {
                    vFilePath = Path.Combine(vFolder.Name, vFilePath);
                }

                vFilePath = Path.Combine(aDestinationFolder.Location.Reference, vFilePath);
            }

            // The file keeps its name in the new folder; a request made by CreateRequest keeps its
            // GUID-based name.
            vFilePath = Path.Combine(vFilePath, Path.GetFileName(vRequest.Filename));

            // Copy then delete acts as a move of the main file into the destination folder; the
            // old working copy is deleted too.
            BRANEREXFile.FileCopy(vRequest.Filename, vFilePath);
            BRANEREXFile.FileDelete(vRequest.Filename);
            BRANEREXFile.FileDelete(vRequest.TempFileName);

            // The request is reloaded from its new location and opened, which creates a fresh
            // working copy beside it.
            FileRequest vNewRequest = new FileRequest(vFilePath);
            BRANEREXFile.GetRequest(vFilePath, vNewRequest);
            OpenRequest(vNewRequest);

            // The caller's reference now points at the moved, opened request.
            aRequest = vNewRequest;
        }

        /// <summary>
        /// Gets the requests.
        /// </summary>
        /// <param name="aFolder">The folder.</param>
        /// <returns></returns>
        public RequestList GetRequests(Folder aFolder)
        {
            // Only file-based locations are supported; any other location type throws
            // NotImplementedException.
            if (aFolder.Location.Type == LocationType.File)
            {
                return GetFileRequests(aFolder);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Gets the requests async.
        /// </summary>
        /// <param name="aFolder">The folder.</param>
        /// <param name="aUserState">State of the user.</param>
        public void GetRequestsAsync(Folder aFolder, AsyncUserState aUserState)
        {
            // Handlers are attached on each call and each one detaches itself when it runs, so
            // they do not pile up across calls. A call while a previous listing is still running
            // is refused before any handler is attached.
            if (_backgroundWorker.IsBusy) throw new InvalidOperationException("A listing of requests is still running.");
            _asyncUserState = aUserState;
            _backgroundWorker.DoWork += new DoWorkEventHandler(this._backgroundWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._backgroundWorker_RunWorkerCompleted);
            // The argument order is fixed: index 0 holds the folder and index 1 the user state, as
            // _backgroundWorker_DoWork reads them.
            object[] vArguments = new object[2];
            vArguments[0] = aFolder;
            vArguments[1] = aUserState;

            // GetFileRequests runs on a thread-pool thread; BackgroundWorker raises
            // RunWorkerCompleted on the caller's synchronization context when one exists.
            _backgroundWorker.RunWorkerAsync(vArguments);
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the _backgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Detaches so the next GetRequestsAsync call can attach again without doubling the
            // handler.
            _backgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this._backgroundWorker_RunWorkerCompleted);
            AsyncCompletedEventArgs vArgs = new AsyncCompletedEventArgs();
            // DoWork stores its result as { list, user state, folder }, so index 1 is the user
            // state and index 0 the list. On error e.Result throws, so the stored state is used.
            AsyncUserState vUserState = e.Error == null ? (e.Result as object[])[1] as AsyncUserState : _asyncUserState;

            try
            {
                // Result is the RequestList built by DoWork.
                if (e.Error == null) vArgs.Result = (e.Result as object[])[0];
                vArgs.Cancelled = e.Cancelled;
                vArgs.Error = e.Error;
                vArgs.UserState = vUserState;
            }
            catch (Exception vError)
            {
                vArgs.Error = vError;
            }
            finally
            {
                // The delegate is called on every path, with Error set if building the event data
                // threw.
                if (vUserState != null && vUserState.Delegate != null) vUserState.Delegate(vArgs);
            }
        }

        /// <summary>
        /// Handles the DoWork event of the _backgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Detaches itself so the shared worker holds at most one DoWork handler from this
            // class per run.
            _backgroundWorker.DoWork -= new DoWorkEventHandler(this._backgroundWorker_DoWork);
            Folder vFolder = (e.Argument as object[])[0] as Folder;
            AsyncUserState vUserState = (e.Argument as object[])[1] as AsyncUserState;
            // Runs the same listing as the synchronous GetRequests, away from the caller's thread.
            RequestList vRequestList = GetFileRequests(vFolder);

            // The folder travels as a third element; the completed handler reads only the first
            // two.
            e.Result = new object[] { vRequestList, vUserState, vFolder };
        }
        
        /// <summary>
        /// Gets the file requests.
        /// </summary>
        /// <param name="aFolder">The folder.</param>
        /// <returns></returns>
        public RequestList GetFileRequests(Folder aFolder)
        {
            // Builds the directory from the folder chain: the folder's name, each ancestor's name
            // in front of it, then the location's Reference at the root.
            string vDirectoryPath = aFolder.Name;
            Folder vFolder = aFolder.ParentFolder;

            for (; vFolder != null; vFolder = vFolder.ParentFolder)
            {
                vDirectoryPath = Path.Combine(vFolder.Name, vDirectoryPath);
            }

            vDirectoryPath = Path.Combine(aFolder.Location.Reference, vDirectoryPath);
            RequestList vRequestList = new RequestList();

            DirectoryInfo vDirectoryInfo = new DirectoryInfo(vDirectoryPath);
            // Only files with the .branerex extension are loaded; working copies such as req.~branerex and
            // .ksf fingerprint requests are not matched.
            FileInfo[] vFiles = vDirectoryInfo.GetFiles("*.branerex");

            foreach (FileInfo vFile in vFiles)
            {
                // A file removed between the directory scan and this point is skipped instead of
                // failing the whole listing.
                if (!File.Exists(vFile.FullName))
                {
                    continue;
                }

                // Each request is loaded from its main file without a working copy.
                Request vRequest = GetRequestFromFile(vFile.FullName);
                // FileSize comes from the main file here, whereas SaveRequest and the edit methods
                // take it from the working copy.
                vRequest.FileSize = vFile.Length;
                vRequestList.Add(vRequest);
            }

            return vRequestList;
        }

        /// <summary>
        /// Gets the request size.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <returns></returns>
        public long GetRequestSize(Request aRequest)
        {
            // Requests that are not FileRequest instances report a size of 0.
            if (aRequest == null) throw new ArgumentNullException("aRequest");
          
            if (aRequest is FileRequest) {
                return GetFileSize(aRequest as FileRequest);
            }
            else
                return 0;
        }

        /// <summary>
        /// Gets the file size.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <returns></returns>
        public long GetFileSize(FileRequest aRequest)
        {
            // Note this is a temp file, they should always have a temp filename
            // Even if not loaded then opened, should copy this filesize data when copying.
            FileInfo vFileInfo = new FileInfo(aRequest.TempFileName);
            // Measures TempFileName, which names the working copy while the request is open and
            // the main file after CloseFileRequest; FileInfo throws when that name is null or
            // empty.
            return vFileInfo.Length;
        }

        /// <summary>
        /// Gets the request count.
        /// </summary>
        /// <param name="aFolder">The folder.</param>
        /// <returns></returns>
        public int GetRequestCount(Folder aFolder)
        {
            // Counts .branerex files in the folder's directory, built the same way as in
            // GetFileRequests, without loading any of them.
            string vDirectoryPath = aFolder.Name;
            Folder vFolder = aFolder.ParentFolder;

            for (; vFolder != null; vFolder = vFolder.ParentFolder)
            {
                vDirectoryPath = Path.Combine(vFolder.Name, vDirectoryPath);
            }

            vDirectoryPath = Path.Combine(aFolder.Location.Reference, vDirectoryPath);
            string[] vFiles = Directory.GetFiles(vDirectoryPath, "*.branerex");
            // The count can differ from GetFileRequests, which skips files that vanish before they
            // are loaded.
            return vFiles.Length;
        }

        /// <summary>
        /// Gets the requests.
        /// </summary>
        /// <param name="aUserLogon">The user logon.</param>
        /// <param name="aRequestFilter">The request filter.</param>
        /// <returns></returns>
        public ExtReportRequestList GetRequests(UserLogon aUserLogon, RequestFilter aRequestFilter)
        {
            // Lists requests held by the online service; the logon and the filter are serialized
            // to XML and sent together.
            LogonXml vLogonXml = new LogonXml(aUserLogon);
            string vLogonXmlString = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));
            RequestFilterXml vRequestFilterXml = new RequestFilterXml(aRequestFilter);
            string vRequestFilterXmlString = XmlUtilities.SerializeToXml(vRequestFilterXml, typeof(RequestFilterXml));

            epcvOnlineService vService = new epcvOnlineService();
            // Lets the proxy accept gzip or deflate compressed HTTP responses and decompress them.
            vService.EnableDecompression = true;
            string vResult = vService.branerexGetRequests(vLogonXmlString, vRequestFilterXmlString);
            GetRequestsResultXml vGetRequestsResultXml = (GetRequestsResultXml)XmlUtilities.DeserializeFromXml(vResult, typeof(GetRequestsResultXml));
            
            // A non-zero status code throws with the service's description; otherwise the list
            // inside the reply is returned.
            if (vGetRequestsResultXml.Status.Code != 0) throw new Exception(vGetRequestsResultXml.Status.Description);

            return vGetRequestsResultXml.ExtReportRequestList;
        }

        /// <summary>
        /// Gets the requests async.
        /// </summary>
        /// <param name="aUserLogon">The user logon.</param>
        /// <param name="aRequestFilter">The request filter.</param>
        /// <param name="aUserState">State of the user.</param>
        public void GetRequestsAsync(UserLogon aUserLogon,RequestFilter aRequestFilter, AsyncUserState aUserState)
        {
            // Unlike the synchronous overload, null arguments are rejected before anything is
            // sent.
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");
            if (aRequestFilter == null) throw new ArgumentNullException("aRequestFilter");
            
            LogonXml vLogonXml = new LogonXml(aUserLogon);
            string vLogonXmlString = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));
            RequestFilterXml vRequestFilterXml = new RequestFilterXml(aRequestFilter);
            string vRequestFilterXmlString = XmlUtilities.SerializeToXml(vRequestFilterXml, typeof(RequestFilterXml));

            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;
            // A fresh proxy per call; the handler detaches from it when the reply arrives.
            vService.branerexGetRequestsCompleted += new branerexGetRequestsCompletedEventHandler(this.vService_branerexGetRequestsCompleted);
            vService.branerexGetRequestsAsync(vLogonXmlString, vRequestFilterXmlString, aUserState);
        }

        /// <summary>
        /// Handles the branerexGetRequestsCompleted event of the vService control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LorraVan.Business.epcvOnline.branerexGetRequestsCompletedEventArgs"/> instance containing the event data.</param>
        private void vService_branerexGetRequestsCompleted(object sender, branerexGetRequestsCompletedEventArgs e)
        {
            (sender as epcvOnlineService).branerexGetRequestsCompleted -= new branerexGetRequestsCompletedEventHandler(this.vService_branerexGetRequestsCompleted);
            // Same pattern as the submit handler: the delegate is called from finally on every
            // path, and parse or status failures become vArgs.Error.
            AsyncCompletedEventArgs vArgs = new AsyncCompletedEventArgs();
            // A direct cast, so a user state of another type throws before the try block.
            AsyncUserState vUserState = (AsyncUserState)e.UserState;

            try
            {
                //Allocate the event data here we know we have all we need
                vArgs.Cancelled = e.Cancelled;
                vArgs.Error = e.Error;
                // The caller's delegate receives the Object stored in its AsyncUserState, not the
                // AsyncUserState itself as in vService_branerexPutRequestCompleted.
                vArgs.UserState = vUserState.Object;
                
                // If the user cancelled or there was an error we jump out - do not need to decorate any more
                if (vArgs.Cancelled || vArgs.Error != null) return;

                // Shouldnt need to put this whole thing in below code too but sometimes exceptions thrown late in response
                // and completed event raised in weird circumstance... probably a bug.
                try
                {
                    // Deserializes the reply string; a failure here is caught below and reported
                    // through vArgs.Error.
                    GetRequestsResultXml vGetRequestsResultXml = XmlUtilities.DeserializeFromXml(e.Result, typeof(GetRequestsResultXml)) as GetRequestsResultXml;
                    if (vGetRequestsResultXml.Status.Code != 0) throw new Exception(vGetRequestsResultXml.Status.Description);

                    // On success Result holds the ExtReportRequestList from the reply.
                    vArgs.Result = vGetRequestsResultXml.ExtReportRequestList;
                }
                catch (Exception vError)
                {
                    vArgs.Error = vError;
                }
            }
            finally
            {
                // Called even after the early return for cancellation or transport errors.
                if (vUserState != null && vUserState.Delegate != null) vUserState.Delegate(vArgs);
            }
        }

        /// <summary>
        /// Gets the request.
        /// </summary>
        /// <param name="aLogon">The logon.</param>
        /// <param name="aArgumentList">The argument list.</param>
        /// <returns></returns>
        public string GetRequest(UserLogon aLogon, ArgumentList aArgumentList)
        {
            // Fetches one request's details from the online service; the arguments in
            // aArgumentList decide which request is meant.
            LogonXml vLogonXml = new LogonXml(aLogon);
            string vLogonXmlString = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));
            GetRequestXml vGetRequestXml = new GetRequestXml(aArgumentList);
            string vGetRequestXmlString = XmlUtilities.SerializeToXml(vGetRequestXml, typeof(GetRequestXml));
            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;
            string vResult = vService.branerexGetRequest(vLogonXmlString, vGetRequestXmlString);
            // The reply is parsed only so its status can be checked.
            GetRequestResultXml vGetRequestResultXml = (GetRequestResultXml)XmlUtilities.DeserializeFromXml(vResult, typeof(GetRequestResultXml));
            if (vGetRequestResultXml.Status.Code != 0) throw new Exception(vGetRequestResultXml.Status.Description);

            // Returns the raw reply XML rather than the parsed object, so any further parsing is
            // up to the caller.
            return vResult;
        }

        /// <summary>
        /// Gets the request async.
        /// </summary>
        /// <param name="aLogon">The logon.</param>
        /// <param name="aArgumentList">The argument list.</param>
        /// <param name="aUserState">State of the user.</param>
        public void GetRequestAsync(UserLogon aLogon, ArgumentList aArgumentList, AsyncUserState aUserState)
        {
            // Asynchronous form of GetRequest; the outcome reaches the delegate in aUserState
            // through vService_branerexGetRequestCompleted.
            LogonXml vLogonXml = new LogonXml(aLogon);
            string vLogonXmlString = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));
            GetRequestXml vGetRequestXml = new GetRequestXml(aArgumentList);
            string vGetRequestXmlString = XmlUtilities.SerializeToXml(vGetRequestXml, typeof(GetRequestXml));
            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;
            vService.branerexGetRequestCompleted += new branerexGetRequestCompletedEventHandler(this.vService_branerexGetRequestCompleted);
            vService.branerexGetRequestAsync(vLogonXmlString, vGetRequestXmlString, aUserState);
        }

        /// <summary>
        /// Handles the branerexGetRequestCompleted event of the vService control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LorraVan.Business.epcvOnline.branerexGetRequestCompletedEventArgs"/> instance containing the event data.</param>
        private void vService_branerexGetRequestCompleted(object sender, branerexGetRequestCompletedEventArgs e)
        {
            (sender as epcvOnlineService).branerexGetRequestCompleted -= new branerexGetRequestCompletedEventHandler(this.vService_branerexGetRequestCompleted);
            // The delegate is always called from finally; parse and status failures go to
            // vArgs.Error.
            AsyncCompletedEventArgs vArgs = new AsyncCompletedEventArgs();
            AsyncUserState vUserState = (AsyncUserState)e.UserState;

            try
            {
                //Allocate the event data here we know we have all we need
                vArgs.Cancelled = e.Cancelled;
                vArgs.Error = e.Error;
                // Passes on the caller's Object from the AsyncUserState.
                vArgs.UserState = vUserState.Object;

                // If the user cancelled or there was an error we jump out - do not need to decorate any more
                if (vArgs.Cancelled || vArgs.Error != null) return;

                // Shouldnt need to put this whole thing in below code too but sometimes exceptions thrown late in response
                // and completed event raised in weird circumstance... probably a bug.
                try
                {
                    // The same reply string is parsed twice, first as GetRequestResultXml to check
                    // the status.
                    GetRequestResultXml vGetRequestResultXml = (GetRequestResultXml)XmlUtilities.DeserializeFromXml(e.Result, typeof(GetRequestResultXml));
                    if (vGetRequestResultXml.Status.Code != 0) throw new Exception(vGetRequestResultXml.Status.Description);

                    // Then it is parsed as ArgumentListXml to read the argument named "XslUrl",
                    // which is handed over as UserData.
                    ArgumentListXml vList = (ArgumentListXml) XmlUtilities.DeserializeFromXml(e.Result, typeof(ArgumentListXml));
                    vArgs.UserData = vList.ArgumentList.ArgumentByName("XslUrl");
                    // Result is the raw reply XML, as returned by the synchronous GetRequest.
                    vArgs.Result = e.Result;
                }
                catch (Exception vError)
                {
                    vArgs.Error = vError;
                }
            }
            finally
            {
                // Reached on every path, including the early return for cancellation or transport
                // errors.
                if (vUserState != null && vUserState.Delegate != null) vUserState.Delegate(vArgs);
            }
        }

        /// <summary>
        /// Gets the request properties async.
        /// </summary>
        /// <param name="aLogon">The logon.</param>
        /// <param name="aArgumentList">The argument list.</param>
        /// <param name="aUserState">State of the user.</param>
        public void GetRequestPropertiesAsync(UserLogon aLogon, ArgumentList aArgumentList, AsyncUserState aUserState)
        {
            // Sends the same GetRequestXml payload as GetRequestAsync but calls the properties
            // operation; the reply arrives in vService_branerexGetRequestPropertiesCompleted.
            LogonXml vLogonXml = new LogonXml(aLogon);
            string vLogonXmlString = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));
            GetRequestXml vGetRequestXml = new GetRequestXml(aArgumentList);
            string vGetRequestXmlString = XmlUtilities.SerializeToXml(vGetRequestXml, typeof(GetRequestXml));
            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;
            vService.branerexGetRequestPropertiesCompleted += new branerexGetRequestPropertiesCompletedEventHandler(this.vService_branerexGetRequestPropertiesCompleted);
            vService.branerexGetRequestPropertiesAsync(vLogonXmlString, vGetRequestXmlString, aUserState);
        }

        /// <summary>
        /// Handles the branerexGetRequestPropertiesCompleted event of the vService control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LorraVan.Business.epcvOnline.branerexGetRequestPropertiesCompletedEventArgs"/> instance containing the event data.</param>
        private void vService_branerexGetRequestPropertiesCompleted(object sender, branerexGetRequestPropertiesCompletedEventArgs e)
        {
            (sender as epcvOnlineService).branerexGetRequestPropertiesCompleted -= new branerexGetRequestPropertiesCompletedEventHandler(this.vService_branerexGetRequestPropertiesCompleted);
            // Same delivery pattern as the other handlers: the delegate is called from finally,
            // with failures in vArgs.Error.
            AsyncCompletedEventArgs vArgs = new AsyncCompletedEventArgs();
            AsyncUserState vUserState = (AsyncUserState)e.UserState;

            try
            {
                //Allocate the event data here we know we have all we need
                vArgs.Cancelled = e.Cancelled;
                vArgs.Error = e.Error;
                vArgs.UserState = vUserState.Object;

                // If the user cancelled or there was an error we jump out - do not need to decorate any more
                if (vArgs.Cancelled || vArgs.Error != null) return;

                // Shouldnt need to put this whole thing in below code too but sometimes exceptions thrown late in response
                // and completed event raised in weird circumstance... probably a bug.
                try
                {
                    // Only the status part of the reply is parsed for the check, through
                    // StatusXml.
                    StatusXml vStatusXml = (StatusXml)XmlUtilities.DeserializeFromXml(e.Result, typeof(StatusXml));
                    if (vStatusXml.Status.Code != 0) throw new Exception(vStatusXml.Status.Description);

                    // The "XslUrl" argument from the reply goes to UserData and the raw XML to
                    // Result, matching vService_branerexGetRequestCompleted.
                    ArgumentListXml vList = (ArgumentListXml)XmlUtilities.DeserializeFromXml(e.Result, typeof(ArgumentListXml));
                    vArgs.UserData = vList.ArgumentList.ArgumentByName("XslUrl");
                    vArgs.Result = e.Result;
                }
                catch (Exception vError)
                {
                    vArgs.Error = vError;
                }
            }
            finally
            {
                // Reached on every path, including the early return for cancellation or transport
                // errors.
                if (vUserState != null && vUserState.Delegate != null) vUserState.Delegate(vArgs);
            }
        }

        /// <summary>
        /// Adds the document.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aFileName">Name of a file.</param>
        /// <param name="aDocumentName">Name of a document.</param>
        public void AddDocument(Request aRequest, string aFileName, string aDocumentName)
        {
            // Documents are only added to an open request; the content goes into the working copy
            // and reaches the main file on the next SaveRequest.
            FileRequest vRequest = aRequest as FileRequest;

            if (vRequest.Opened == false)
            {
                throw new Exception("Request must be open for editing");
            }

            // The import targets the working copy, not the main file.
            BRANEREXFile.ImportDocument(vRequest.TempFileName, aDocumentName, aFileName);
            // HasDocuments becomes true without rereading the lists, since at least one document
            // now exists.
            aRequest.HasDocuments = true;
  
            // FileSize is refreshed from the working copy so it includes the new content.
            aRequest.FileSize = GetRequestSize(aRequest);
        }

        /// <summary>
        /// Deletes the document.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aDocumentName">Name of the document.</param>
        public void DeleteDocument(Request aRequest, string aDocumentName)
        {
            // Deletion also needs an open request and acts on the working copy.
            FileRequest vRequest = aRequest as FileRequest;

            if (vRequest.Opened == false)
            {
                throw new Exception("Request must be open for editing");
            }
            BRANEREXFile.DeleteDocument(vRequest.TempFileName, aDocumentName);
            // HasDocuments is recomputed from both the ordinary and the prerequisite lists; both
            // helper calls set the flag themselves, and this assignment is the one that stands.
            aRequest.HasDocuments = GetDocuments(aRequest).Length > 0 || GetPrerequisiteDocuments(aRequest).Length > 0;
            aRequest.FileSize = GetRequestSize(aRequest);
        }

        /// <summary>
        /// Gets the documents.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <returns></returns>
        public string[] GetDocuments(Request aRequest)
        {
            // Reads names from the working copy while the request is open, so unsaved edits are
            // included, and from the main file otherwise.
            FileRequest vRequest = aRequest as FileRequest;
            DocumentList vDocumentList = new DocumentList();
            if (vRequest.Opened == true)
            {
                BRANEREXFile.GetDocumentList(vRequest.TempFileName, vDocumentList);
            }
            else
            {
                BRANEREXFile.GetDocumentList(vRequest.Filename, vDocumentList);
            }

            // Names are copied in the list's enumeration order.
            string[] vDocuments = new string[vDocumentList.Count];
            
            int vIndex = 0;
            foreach (Document vDocument in vDocumentList)
            {
                vDocuments[vIndex] = vDocument.Name;
                vIndex++;
            }
            // Side effect: HasDocuments is reset here, with prerequisite documents counted through
            // the in-memory PrerequisiteImageList rather than the file.
            aRequest.HasDocuments = vDocuments.Length > 0 || aRequest.PrerequisiteImageList.Count > 0;
            return vDocuments;
        }

        /// <summary>
        /// Exports the document.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aDocumentName">Name of the document.</param>
        /// <param name="aFileName">Name of the file.</param>
        public void ExportDocument(Request aRequest, string aDocumentName, string aFileName)
        {
            // Exports from the working copy while the request is open, so a document added but not
            // yet saved can be exported; otherwise it exports from the main file.
            FileRequest vRequest = aRequest as FileRequest;
            if (vRequest.Opened == true)
            {
                BRANEREXFile.ExportDocument(vRequest.TempFileName, aDocumentName, aFileName);
            }
            else
            {
                BRANEREXFile.ExportDocument(vRequest.Filename, aDocumentName, aFileName);
            }
        }

        /// <summary>
        /// Adds the prerequiste document.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aFileName">Name of a file.</param>
        /// <param name="aDocumentName">Name of a document.</param>
        public void AddPrerequisteDocument(Request aRequest, string aFileName, string aDocumentName)
        {
            // Same rules as AddDocument, applied to the prerequisite list: an open request is
            // required and the working copy is changed.
            FileRequest vRequest = aRequest as FileRequest;

            if (vRequest.Opened == false)
            {
                throw new Exception("Request must be open for editing");
            }

            // The import targets the working copy; HasDocuments and FileSize are then updated as
            // in AddDocument.
            BRANEREXFile.ImportPrerequisiteDocument(vRequest.TempFileName, aDocumentName, aFileName);
            aRequest.HasDocuments = true;
            aRequest.FileSize = GetRequestSize(aRequest);

        }

        /// <summary>
        /// Removes a prerequisite document from the working copy of an open request, then
        /// recomputes HasDocuments and FileSize as DeleteDocument does.
        /// </summary>
        public void DeletePrerequisiteDocument(Request aRequest, string aDocumentName)
        {
            FileRequest vRequest = aRequest as FileRequest;
            if (vRequest.Opened == false)
            {
                throw new Exception("Request must be open for editing");
            }

            BRANEREXFile.DeletePrerequisiteDocument(vRequest.TempFileName, aDocumentName);
            aRequest.HasDocuments = GetDocuments(aRequest).Length > 0 || GetPrerequisiteDocuments(aRequest).Length > 0; 
            aRequest.FileSize = GetRequestSize(aRequest);

        }

        /// <summary>
        /// Lists prerequisite document names from the working copy while the request is open,
        /// otherwise from the main file, and updates HasDocuments as a side effect.
        /// </summary>
        public string[] GetPrerequisiteDocuments(Request aRequest)
        {
            FileRequest vRequest = aRequest as FileRequest;
            DocumentList vDocumentList = new DocumentList();
            if (vRequest.Opened == true)
            {
                BRANEREXFile.GetPrerequisiteDocumentList(vRequest.TempFileName, vDocumentList);
            }
            else
            {
                BRANEREXFile.GetPrerequisiteDocumentList(vRequest.Filename, vDocumentList);
            }

            string[] vDocuments = new string[vDocumentList.Count];
            
            int vIndex = 0;
            foreach (Document vDocument in vDocumentList)
            {
                vDocuments[vIndex] = vDocument.Name;
                vIndex++;
            }
            // Calls GetDocuments, which reads the file again and sets HasDocuments itself before
            // this assignment overwrites the flag with the combined result.
            aRequest.HasDocuments = vDocuments.Length > 0 || GetDocuments(aRequest).Length > 0;
            return vDocuments;
        }

        /// <summary>
        /// Export a prerequisite document.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aDocumentName">Name of the document.</param>
        /// <param name="aFileName">Name of the file.</param>
        public void ExportPrerequisiteDocument(Request aRequest, string aDocumentName, string aFileName)
        {
            // Same source choice as ExportDocument: the working copy while open, otherwise the
            // main file.
            FileRequest vRequest = aRequest as FileRequest;
            if (vRequest.Opened == true)
            {
                BRANEREXFile.ExportPrerequisiteDocument(vRequest.TempFileName, aDocumentName, aFileName);
            }
            else
            {
                BRANEREXFile.ExportPrerequisiteDocument(vRequest.Filename, aDocumentName, aFileName);
            }
        }

        /// <summary>
        /// Adds the finger print.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aFingerPrint">The finger print.</param>
        public void AddFingerPrint(Request aRequest, byte[] aFingerPrint)
        {

            // Fingerprint data is written into the working copy, so the request must be open.
            FileRequest vRequest = aRequest as FileRequest;

            if (vRequest.Opened == false)
            {
                throw new Exception("Request must be open for adding a fingerprint");
            }

            BRANEREXFile.SetFingerPrint(vRequest.TempFileName, aFingerPrint);
            // A locally stored fingerprint is both present and viewable, unlike a hosted one
            // recorded by ImportHostedFingerprint.
            aRequest.HasFingerPrints = true;
            aRequest.FingerPrintsViewable = true;

            // FileSize is refreshed from the working copy to include the fingerprint data.
            aRequest.FileSize = GetRequestSize(aRequest);
        }

        /// <summary>
        /// Imports the fingerprint local.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aAfisRequest">The afis request.</param>
        public void ImportFingerPrint(Request aRequest, Weltadex.PCV.Business.AFIS.AFISRequest aAfisRequest)
        {
            // Both arguments are checked before any type test or file access.
            if (aRequest == null) throw new ArgumentNullException("aRequest");
            if (aAfisRequest == null) throw new ArgumentNullException("aAfisRequest");

            // Only a FileRequest paired with an AfisFileRequest is supported; any other
            // combination throws ArgumentException.
            if (aRequest is FileRequest && aAfisRequest is AfisFileRequest)
            {
                ImportFileFingerPrint(aRequest as FileRequest, aAfisRequest as AfisFileRequest);
                // Flags and size are set only after the import returns, so an import that throws
                // leaves them unchanged.
                aRequest.FingerPrintsViewable = true;
                aRequest.HasFingerPrints = true;
                aRequest.FileSize = GetRequestSize(aRequest);
            }
            else
                throw new ArgumentException("Arguments of incorrect type");
        }

        /// <summary>
        /// Records a fingerprint held by a host system by its client and host keys only. Nothing is
        /// written to the request file, and FingerPrintsViewable is false because nothing is stored
        /// locally.
        /// </summary>
        public void ImportHostedFingerprint(Request aRequest, int aClientKey, int aHostKey)
        {
            aRequest.FingerPrintHostClientKey = aClientKey;
            aRequest.FingerPrintHostKey = aHostKey;
            aRequest.HasFingerPrints = true;
            aRequest.FingerPrintsViewable = false;
        }

        /// <summary>
        /// Imports the file finger print.
        /// </summary>
        /// <param name="aFileRequest">The file request.</param>
        /// <param name="aAfisFileRequest">The afis file request.</param>
        internal void ImportFileFingerPrint(FileRequest aFileRequest, AfisFileRequest aAfisFileRequest)
        {
            // The fingerprint file named by the AfisFileRequest is imported into the request's
            // working copy.
            BRANEREXFile.FingerPrintImport(aFileRequest.TempFileName,aAfisFileRequest.Filename);
        }

        /// <summary>
        /// Gets the finger print.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <returns></returns>
        public byte[] GetFingerPrint(Request aRequest)
        {
            // Reads from the main file when no working copy is named, otherwise from TempFileName,
            // which after CloseFileRequest is the main file anyway.
            FileRequest vRequest = aRequest as FileRequest;

            if (string.IsNullOrEmpty(vRequest.TempFileName))
                return BRANEREXFile.GetFingerPrint(vRequest.Filename);
            else
                return BRANEREXFile.GetFingerPrint(vRequest.TempFileName);
        }

        /// <summary>
        /// Gets the size of the finger print.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <returns></returns>
        public int GetFingerPrintSize(Request aRequest)
        {
            // Same source choice as GetFingerPrint.
            FileRequest vRequest = aRequest as FileRequest;
            
            if (string.IsNullOrEmpty(vRequest.TempFileName))
                return BRANEREXFile.GetFingerPrintSize(vRequest.Filename);
            else
                return BRANEREXFile.GetFingerPrintSize(vRequest.TempFileName);
        }

        /// <summary>
        /// Deletes the finger print.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        public void DeleteFingerPrint(Request aRequest)
        {
            // Removal needs an open request; the flags and both host keys are cleared, so a hosted
            // fingerprint reference is dropped as well.
            FileRequest vRequest = aRequest as FileRequest;

            if (vRequest.Opened == false)
            {
                throw new Exception("Request must be open for editing");
            }

            BRANEREXFile.DeleteFingerPrint(vRequest.TempFileName);
            aRequest.HasFingerPrints = false;
            aRequest.FingerPrintsViewable = false;
            aRequest.FingerPrintHostClientKey = null;
            aRequest.FingerPrintHostKey = null;
            aRequest.FileSize = GetRequestSize(aRequest);
        }

        /// <summary>
        /// Requests the PDF report.
        /// </summary>
        /// <param name="aLogon">The logon.</param>
        /// <param name="aArgumentList">The argument list.</param>
        public void RequestPdfReport(UserLogon aLogon, ArgumentList aArgumentList)
        {
            // Asks the online service to produce a PDF report for the request picked by
            // aArgumentList; nothing is returned, and only the reply's status is checked.
            LogonXml vLogonXml = new LogonXml(aLogon);
            string vLogonXmlString = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));
            
            
            RequestPdfReportXml vRequestPdfReportXml = new RequestPdfReportXml(aArgumentList);
            string vRequestXmlString = XmlUtilities.SerializeToXml(vRequestPdfReportXml, typeof(RequestPdfReportXml));

            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;
            string vResult = vService.branerexRequestReport(vLogonXmlString, vRequestXmlString);
            RequestPdfReportResultXml vResultXml = (RequestPdfReportResultXml)XmlUtilities.DeserializeFromXml(vResult, typeof(RequestPdfReportResultXml));
            
            if (vResultXml.Status.Code != 0)
            {
                // Status code -300 is raised as EValidationException carrying that code, so
                // callers can tell it apart from other failures, which throw a plain Exception.
                if (vResultXml.Status.Code == -300)
                {
                    throw new EValidationException(-300,vResultXml.Status.Description);
                }
                else
                {
                    throw new Exception(vResultXml.Status.Description);
                }
            }
        }

        /// <summary>
        /// Clones the request.
        /// </summary>
        /// <param name="aLogon">The logon.</param>
        /// <param name="aArgumentList">The argument list.</param>
        /// <returns></returns>
        public Request CloneRequest(UserLogon aLogon, ArgumentList aArgumentList)
        {

            // Clones a request on the server rather than locally; the reply has the same shape as
            // a submit result.
            LogonXml vLogonXml = new LogonXml(aLogon);
            string vLogonXmlString = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));


            CloneRequestXml vCloneRequestXml = new CloneRequestXml(aArgumentList);
            string vCloneRequestXmlString = XmlUtilities.SerializeToXml(vCloneRequestXml, typeof(CloneRequestXml));

            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;
            string vResult = vService.branerexCloneRequest(vLogonXmlString, vCloneRequestXmlString);
            PutRequestResultXml vResultXml = (PutRequestResultXml)XmlUtilities.DeserializeFromXml(vResult, typeof(PutRequestResultXml));
           
            // The message carries the code in brackets: a description "Denied" with code 5 gives
            // "Denied (5)".
            if (vResultXml.Status.Code != 0) throw new Exception(string.Format("{0} ({1})", vResultXml.Status.Description, vResultXml.Status.Code));

            // Returns the server's new request; no local file is created.
            return vResultXml.Request;
        }

        /// <summary>
        /// Gets the request redirect.
        /// </summary>
        /// <param name="aLogon">The logon.</param>
        /// <param name="aRequestKey">The request key.</param>
        /// <param name="aRemoteCode">The remote code.</param>
        /// <returns></returns>
        public RequestDetails GetRequestUrl(UserLogon aLogon, int aRequestKey, string aRemoteCode)
        {
            // Looks up a request's remote details from its numeric key and its remote reference.
            LogonXml vLogonXml = new LogonXml(aLogon);
            string vLogonXmlString = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));
            RequestDetailsXml vRedirect = new RequestDetailsXml();
            vRedirect.RequestDetails.RemoteReference = aRemoteCode;
            // The key is sent as its decimal string, so 1234 becomes "1234".
            vRedirect.RequestDetails.RequestKey = Convert.ToString(aRequestKey);
            // The outgoing object has its Status set to null; only the reply's Status is checked.
            vRedirect.Status = null;
            string vRedirectXmlString = XmlUtilities.SerializeToXml(vRedirect, typeof(RequestDetailsXml));
            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;
            string vResult = vService.branerexGetRequestRedirect(vLogonXmlString, vRedirectXmlString);
            RequestDetailsXml vResultXml = (RequestDetailsXml)XmlUtilities.DeserializeFromXml(vResult, typeof(RequestDetailsXml));
            
            if (vResultXml.Status.Code != 0)  throw new Exception(string.Format("{0} ({1})", vResultXml.Status.Description,vResultXml.Status.Code));

            return vResultXml.RequestDetails;
        }

        /// <summary>
        /// Adds the afis request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <param name="aAfisRequest">The afis request.</param>
        public void AddAfisRequest(Request aRequest, Weltadex.PCV.Business.AFIS.AFISRequest aAfisRequest)
        {
            // The fingerprint-system request is stored in the working copy of an open request, and
            // FileSize is then refreshed.
            FileRequest vRequest = aRequest as FileRequest;

            if (vRequest.Opened == false)
            {
                throw new Exception("Request must be open for editing");
            }

            BRANEREXFile.PutAfisRequest(vRequest.TempFileName, aAfisRequest);
            aRequest.FileSize = GetRequestSize(aRequest);
        }

        /// <summary>
        /// Deletes the afis request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        public void DeleteAfisRequest(Request aRequest)
        {
            // Removes the fingerprint-system request from the working copy; an open request is
            // required.
            FileRequest vRequest = aRequest as FileRequest;

            if (vRequest.Opened == false)
            {
                throw new Exception("Request must be open for editing");
            }

            BRANEREXFile.DeleteAfisRequest(vRequest.TempFileName);
            aRequest.FileSize = GetRequestSize(aRequest);
        }

        /// <summary>
        /// Gets the afis request.
        /// </summary>
        /// <param name="aRequest">The request.</param>
        /// <returns></returns>
        public Weltadex.PCV.Business.AFIS.AFISRequest GetAfisRequest(Request aRequest)
        {
            // Reads into a fresh AFISRequest, from the working copy when one is named and
            // otherwise from the main file.
            FileRequest vRequest = aRequest as FileRequest;
            Weltadex.PCV.Business.AFIS.AFISRequest vAfisRequest = new Weltadex.PCV.Business.AFIS.AFISRequest();
            if (string.IsNullOrEmpty(vRequest.TempFileName))
                BRANEREXFile.GetAfisRequest(vRequest.Filename, vAfisRequest);
            else
                BRANEREXFile.GetAfisRequest(vRequest.TempFileName, vAfisRequest);

            return vAfisRequest;
        }


        /// <summary>
        /// Gets the afis mapping.
        /// </summary>
        /// <param name="aMINKey">The mIN key.</param>
        /// <returns></returns>
        public AfisType GetAfisType(UserLogon aUserLogon, int? aMINKey)
        {
            // Only the logon is checked before the call.
            if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

            LogonXml vLogonXml = new LogonXml(aUserLogon);
            string vLogonXmlString = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));

            ArgumentListXml vArgumentListXml = new ArgumentListXml();
            // The key goes to the service as a single argument named "MINKey" in its string form.
            Argument vArgument = new Argument() { Name = "MINKey", Value = aMINKey.ToString() };
            vArgumentListXml.ArgumentList.Add(vArgument);

            string vArgumentListXmlString = XmlUtilities.SerializeToXml(vArgumentListXml, typeof(ArgumentListXml));

            epcvOnlineService vService = new epcvOnlineService();
            vService.EnableDecompression = true;
            string vResultXmlString = vService.branerexGetAFISMapping(vLogonXmlString, vArgumentListXmlString);
            // The reply is parsed twice, first as StatusXml to check the code and then as
            // AfisTypeXml for the result.
            StatusXml vStatusXml = (StatusXml)XmlUtilities.DeserializeFromXml(vResultXmlString, typeof(StatusXml));
            if (vStatusXml.Status.Code != 0) throw new Exception(vStatusXml.Status.Description);
            AfisTypeXml vResultXml = (AfisTypeXml)XmlUtilities.DeserializeFromXml(vResultXmlString, typeof(AfisTypeXml));
            return vResultXml.AfisType;
        }

        /// <summary>
        /// One worker is shared by all GetRequestsAsync(Folder, ...) calls on this instance, so
        /// only one folder listing can run at a time per instance.
        /// </summary>
        private BackgroundWorker _backgroundWorker = new BackgroundWorker();
        private AsyncUserState _asyncUserState = null;

        public RequestData()
        {
        }

    }
}
