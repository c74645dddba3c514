using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

using Weltadex.PCV.Business.AFIS;

namespace LorraVan.Business
{
    public partial class AfisRequestMethods
    {
        //
        // AFIS Request data access object.
        //
		AfisRequestData _afisRequestData = new AfisRequestData();

		/// <summary>
		/// Initializes a new AFIS request.
		/// </summary>
        /// <returns>Initialized AFIS request.</returns>
        public AFISRequest New()
        {
            // The state is forced to New after creation, and Save relies on that to choose the
            // new-file path.
            AFISRequest vAfisRequest = _afisRequestData.CreateAfisRequest();
            vAfisRequest.AfisRequestState = AfisRequestState.New;
            return vAfisRequest;
        }

        /// <summary>
        /// Changes the location of an AFIS request.
        /// </summary>
        /// <param name="aAFISRequest">Existing AFIS request.</param>
        /// <param name="aNewPath">Directory to move request into.</param>
        public void ChangePath(AFISRequest aAFISRequest, string aNewPath)
        {
            // Only the in-memory file name changes; nothing is moved on disk. Requests that are
            // not file-backed are left as they are.
            if (aAFISRequest is AfisFileRequest)
            {
                string vFilename = System.IO.Path.GetFileName(((AfisFileRequest)aAFISRequest).Filename);
                ((AfisFileRequest)aAFISRequest).Filename = System.IO.Path.Combine(aNewPath, vFilename);
            }
        }

        /// <summary>
        /// Opens an AFIS request.
        /// </summary>
        /// <param name="aAFISRequest">AFIS request to open.</param>
        public void Open(AFISRequest aAFISRequest)
        {
            // The mode is set only after the data layer opens the request, so a failed open leaves
            // the mode unchanged.
            _afisRequestData.OpenAfisRequest(aAFISRequest);
            aAFISRequest.AfisRequestMode = AfisRequestMode.Open;
        }

        /// <summary>
        /// Retrievs an AFIS request from a single file.
        /// </summary>
        /// <param name="aFilename">Path to AFIS request file.</param>
        /// <returns>An initialized AFIS request</returns>
        public AFISRequest GetAfisRequestFromFile(String aFilename)
        {
            return _afisRequestData.GetAfisRequestFromFile(aFilename);
        }

        /// <summary>
        /// Closes an AFIS request.
        /// </summary>
        /// <param name="aAFISRequest">AFIS request to close.</param>
        public void Close(AFISRequest aAFISRequest)
        {
            // The mode becomes Close only if the data-layer close does not throw.
            _afisRequestData.CloseAfisRequest(aAFISRequest);
            aAFISRequest.AfisRequestMode = AfisRequestMode.Close;
        }

        /// <summary>
        /// Deletes an AFIS request.
        /// </summary>
        /// <param name="aAFISRequest">AFIS request to delete.</param>
        public void Delete(AFISRequest aAFISRequest)
        {
            _afisRequestData.DeleteAfisRequest(aAFISRequest);            
        }

        /// <summary>
        /// Cancel an AFIS request.
        /// </summary>
        /// <param name="aAFISRequest">AFIS request to cancel.</param>
        public void Cancel(ref AFISRequest aAFISRequest)
        {
            // Cancel acts only on open requests; for any other mode it does nothing. The request
            // is passed by ref so the data layer may replace it.
            if (aAFISRequest.AfisRequestMode == AfisRequestMode.Open)
            {
                _afisRequestData.CancelAfisRequest(ref aAFISRequest);
            }
        }

        /// <summary>
        /// Saves and AFIS request.
        /// </summary>
        /// <param name="aAFISRequest">AFIS request to save.</param>
        /// <param name="aDestinationFolder">Only required if this is a new request file that needs a home.</param>
        public void Save(ref AFISRequest aAFISRequest, Folder aDestinationFolder)
        {
            // Required fields are checked before anything is written; any missing field stops the
            // save with an exception.
            if (aAFISRequest == null) throw new ArgumentNullException("aAFISRequest");

            StringCollection vMissingFields = aAFISRequest.ValidateRequiredFields();

            if (vMissingFields.Count > 0)
                throw new Exception("Required fields missing. " + string.Join(" ", vMissingFields.Cast<string>()));

            // New requests need a Location and get a new file in the destination folder; existing
            // ones are saved in place and the folder is ignored.
            if (aAFISRequest.AfisRequestState == AfisRequestState.New)
            {
                if (aAFISRequest.Location == null)
                    throw new Exception("Please specify a file name or location");

                _afisRequestData.SaveNewFileAfisRequest(ref aAFISRequest, aAFISRequest.Location, aDestinationFolder);
            }
            else
            {
                _afisRequestData.SaveAfisRequest(aAFISRequest);
            }
        }
        
        /// <summary>
        /// Calls AFIS services, signs on and captures a fingerprint to the AFIS request.
        /// </summary>
        /// <param name="aUser">Logged on user</param>
        /// <param name="aAFISRequest">Calling AFIS request.</param>
        /// <param name="aDestinationFolder">Request folder.</param>
        public bool AcquireFingerPrint(ePcvUser aUser, ref AFISRequest aAFISRequest, Boolean aOnlineLogin, Folder aDestinationFolder, AfisType aAfisType)
        {
            // A stored AFIS token is used only when one is present and the login is not online;
            // such users are marked offline, and that flag later sets FingerVerified.
            using (ASWrapper vASWrapper = new ASWrapper(false, false))
            {
                Boolean vOfflineUser = false;

                if (aUser.AfisToken != null && aUser.AfisToken.Length > 0 && !aOnlineLogin)
                {
                    vASWrapper.LoadUserProfile(aUser.AfisToken);
                    vOfflineUser = true;
                }

				// A failed sign-on returns false before any capture, and no sign-off is attempted.
				if (!vASWrapper.UserSignOn(aUser.AfisUserId, aOnlineLogin))
				   return false;

				// Once signed on, the finally block always signs off, on success, on a null result
				// and on exceptions.
				try
				{
					try
					{                    
						// A null capture result returns false and the request is left unsaved.
						AFISSubmittedRequestResult vRequestResult = vASWrapper.OfflineCaptureRequest(aAFISRequest, aAfisType);

						if (vRequestResult == null)
							return false;

						// PreviousConvictions is true only when PreviousCharges1 is exactly "Yes";
						// the comparison is case-sensitive.
						aAFISRequest.PreviousConvictions = aAFISRequest.PreviousCharges1 == "Yes";
						aAFISRequest.FingerVerified = vOfflineUser;

	                    // The request is saved first so a new request gets its file before the
	                    // fingerprint is added, then it is saved again with the finger.
	                    Save(ref aAFISRequest, aDestinationFolder);

	                    _afisRequestData.AddFingerPrint(aAFISRequest, vRequestResult.OfflineFinger);
	                    _afisRequestData.SaveAfisRequest(aAFISRequest);
	                }
	                catch (AFISException ex)
	                {
	                    throw ex;
	                }

					return true;
				}
				finally
				{
					vASWrapper.SignOff();
				}
            }

        }        

        /// <summary>
        /// Throws when the request is null or holds no fingerprint bytes; otherwise returns the
        /// wrapper's display result.
        /// </summary>
        public bool DisplayCapturedFingerPrintImage(AFISRequest aAFISRequest)
        {
            if (aAFISRequest == null) throw new ArgumentNullException("aAFISRequest");
            byte[] vFinger = GetFingerPrint(aAFISRequest);
            if (vFinger.Length == 0) throw new Exception("No Fingerprint data found to display");

            using (ASWrapper vASWrapper = new ASWrapper(false, false))            
            {
                return vASWrapper.DisplayCapturedFingerPrints(vFinger);
            }
        }


        public byte[] GetFingerPrint(AFISRequest aAFISRequest)
        {
            return new AfisRequestData().GetFingerPrint(aAFISRequest);
        }


        /// <summary>
        ///  Gets all the AFIS requests in a directory
        /// </summary>
        public AFISRequestlist GetAFISRequests(Folder aFolder)
        {            
			return _afisRequestData.GetAFISRequests(aFolder);
        }
		
		public void GetAFISRequestsAsync(Folder aFolder, AsyncUserState aUserState)
        {
            // Only the user state is validated; the folder is passed on as given.
            if (aUserState == null) throw new ArgumentNullException("aUserState");

			_afisRequestData.GetAFISRequestsAsync(aFolder, aUserState);
        }

		/// <summary>
		/// Retrieves the count of all AFIS requests in a directory
		/// </summary>
		/// <param name="aFolder">Folder containing AFIS requests</param>
		/// <returns>Number of AFIS requests</returns>
		public int GetAFISRequestCount(Folder aFolder)
		{
			// Unlike the listing methods, the count rejects a null folder.
			if (aFolder == null) throw new ArgumentNullException("aFolder");

			return _afisRequestData.GetAFISRequestCount(aFolder);
		}
	}
}
