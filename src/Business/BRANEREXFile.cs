using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.IO;
using LorraVan.Support;
using LorraVan.Support.Extensions;

namespace LorraVan.Business
{
    /// <summary>
    /// Static facade over one shared wrapper instance. Every section that locks uses the same
    /// static lock, so reads and writes on different sections and different files are serialized
    /// against each other. The size getters and GetDataSize, GetAddInfoSize, GetErrorListSize and
    /// GetAfisRequestSize call the wrapper without taking the lock.
    /// </summary>
    public class BRANEREXFile
    {
		#region Primary Variables
		/// <summary>
		/// Static and process-wide. It is a plain monitor lock, so it is re-entrant on the same
		/// thread. That is what lets SetTransmissionRecord and SetDocumentList call other locked
		/// methods of this class while already holding it.
		/// </summary>
		protected static object _fileLock = new object();					// File lock 
		protected static BRANEREXWrapper _branerexWrapper = new BRANEREXWrapper();			// The wrapper
		#endregion

		#region File Support

		/// <summary>
		/// Performs a file copy, a simple delegation
		/// </summary>
		/// <param name="aSource"></param>
		/// <param name="aTarget"></param>
		public static void FileCopy(string aSource, string aTarget)
		{
			lock (_fileLock)
			{
				// Retry budget: the first attempt plus 10 retries at 50 ms apart. That is 11
				// attempts and about half a second of waiting before the last exception is
				// rethrown with its original stack.
				int lTry = 0;
				while (true)
				{
					try
					{
						// Overwrite is true, so an existing target is replaced rather than failing
						// every retry.
						System.IO.File.Copy(aSource, aTarget, true);
						break;
					}
					catch
					{
						lTry++;
						if (lTry > 10)
							throw;
						// Sleeping inside the lock blocks every other caller of this class for the
						// whole retry period, not only callers touching this file.
						System.Threading.Thread.Sleep(50);
					}
				}
			}
		}

		/// <summary>
		/// Moves the soure file to the target location.  This is a synchronous call to protect this object so that others cannot access
		/// the file while it is beoing moved.
		/// </summary>
		/// <param name="aSource"></param>
		/// <param name="aTarget"></param>
		public static void FileMove(string aSource, string aTarget)
		{
			lock (_fileLock)
			{
				int lTry = 0;
				while (true)
				{
					try
					{
						// File.Move fails if the target already exists, and that failure is
						// retried like any other. An existing target therefore costs the full
						// retry delay before the exception surfaces.
						System.IO.File.Move(aSource, aTarget);
						break;
					}
					catch
					{
						lTry++;
						if (lTry > 10)
							throw;
						System.Threading.Thread.Sleep(50);
					}
				}
			}
		}

		/// <summary>
		/// If you have a file and you want to delete it.  This is a synchronous operation to ensure that no one else can access
		/// the file while it is being deleted.
		/// </summary>
		/// <param name="aSource"></param>
		public static void FileDelete(string aSource)
		{
			lock (_fileLock)
			{
				int lTry = 0;
				while (true)
				{
					try
					{
						// File.Delete does not throw for a missing file. Retries therefore only
						// happen on errors such as a locked or read-only file, or a bad path.
						System.IO.File.Delete(aSource);
						break;
					}
					catch
					{
						lTry++;
						if (lTry > 10)
							throw;
						System.Threading.Thread.Sleep(50);
					}
				}
			}
		}	
		
		#endregion

		#region Request Section 
		/// <summary>
		/// Returns the current size of the Request Section 
		/// </summary>
		/// <param name="aFilename"></param>
		/// <returns></returns>
		public static int GetRequestSize(string aFilename)
		{
			return BRANEREXFile._branerexWrapper.RequestSize(aFilename);
		}

		/// <summary>
		/// Returns the current state of the specified group in the project
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aRequest"></param>
		public static void GetRequest(string aFilename, Request aRequest)
		{
			lock (_fileLock)
			{
				if (aRequest == null)
					throw new ArgumentNullException("aRequest cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				string lData = _branerexWrapper.RequestReadString(aFilename);
				if (!string.IsNullOrEmpty(lData))
					aRequest.Assign(XmlUtilities.DeserializeFromXml(lData,typeof(Request)) as Request);
			}
		}

		/// <summary>
		/// Sets the current state of the specified group in the project
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aRequest"></param>
		public static void PutRequest(string aFilename, Request aRequest)
		{
			lock (_fileLock)
			{
				if (aRequest == null)
					throw new ArgumentNullException("aRequest cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				_branerexWrapper.RequestWrite(aFilename, XmlUtilities.SerializeToXml(aRequest, aRequest.GetType()));
			}
		}
		#endregion

		#region Transmit Section
		/// <summary>
		/// Gets the current size of the transmit list.
		/// </summary>
		/// <param name="aFilename"></param>
		/// <returns></returns>
		public static int GetTransmitionListSize(string aFilename)
		{
			return BRANEREXFile._branerexWrapper.TransmitSize(aFilename);
		}

		/// <summary>
		/// Gets the transmission list from a BRANEREX file.
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aTransmissionList"></param>
		public static void GetTransmissionList(string aFilename, TransmissionList aTransmissionList)
		{
			lock (_fileLock)
			{
				if (aTransmissionList == null)
					throw new ArgumentNullException("aTransmissionList cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				string lData = _branerexWrapper.TransmitReadString(aFilename);
				if (!string.IsNullOrEmpty(lData))
				{
					TransmissionList lLoadedList = XmlUtilities.DeserializeFromXml(lData ,typeof(TransmissionList)) as TransmissionList;
					if (lLoadedList != null)
					{
						foreach (TransmissionRecord lTransmissionRecord in lLoadedList)
							aTransmissionList.Add(lTransmissionRecord);
					}
				}
			}
		}

		/// <summary>
		/// Writes the trasnmission list into a BRANEREX File
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aTransmissionList"></param>
		public static void SetTransmissionList(string aFilename, TransmissionList aTransmissionList)
		{
			lock (_fileLock)
			{
				if (aTransmissionList == null)
					throw new ArgumentNullException("aTransmissionList cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				string lData = XmlUtilities.SerializeToXml(aTransmissionList, typeof(TransmissionList));
				_branerexWrapper.TransmitWrite(aFilename, lData);
			}
		}

		/// <summary>
		/// Sets a transmission record into a BRANEREX file
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aTransmissionRecord"></param>
		public static void SetTransmissionRecord(string aFilename, TransmissionRecord aTransmissionRecord)
		{
			lock (_fileLock)
			{
				if (aTransmissionRecord == null)
					throw new ArgumentNullException("aTransmissionRecord cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				// Read-modify-write of the whole list under one lock hold, so no other caller can
				// interleave between the read and the write-back.
				TransmissionList lTransmissionList = new TransmissionList();
				BRANEREXFile.GetTransmissionList(aFilename, lTransmissionList);
				
                // Only the first record with a matching Identifier is updated. If nothing matches,
                // the list is rewritten unchanged and the record is not added; use
                // AppendNewTransmissionRecord to add.
                foreach (TransmissionRecord lTransmissionRecord in lTransmissionList)
                {
                    if (lTransmissionRecord.Identifier == aTransmissionRecord.Identifier)
                    {
                        lTransmissionRecord.Assign(aTransmissionRecord);
                        break;
                    }
                }
				
				BRANEREXFile.SetTransmissionList(aFilename, lTransmissionList);
			}
		}

		/// <summary>
		/// Returns a specific entry from the transmission list
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aTransmissionRecord"></param>
		/// <param name="aIdentifier"></param>
		public static void GetTransmissionRecord(string aFilename, TransmissionRecord aTransmissionRecord, string aIdentifier)
		{
			lock (_fileLock)
			{
				if (aTransmissionRecord == null)
					throw new ArgumentNullException("aTransmissionRecord cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				TransmissionList lTransmissionList = new TransmissionList();
				BRANEREXFile.GetTransmissionList(aFilename, lTransmissionList);
				// If no Identifier matches, aTransmissionRecord is left as the caller passed it,
				// with no signal of the miss.
				foreach (TransmissionRecord lTransmissionRecord in lTransmissionList)
				{
					if (lTransmissionRecord.Identifier == aIdentifier)
					{
						aTransmissionRecord.Assign(lTransmissionRecord);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Appends a new transmission record into the end of the list.  This unconditionally adds the data to the end of the file, so
		/// be careful of this use.
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aTransmissionRecord"></param>
		public static void AppendNewTransmissionRecord(string aFilename, TransmissionRecord aTransmissionRecord)
		{
			lock (_fileLock)
			{
				if (aTransmissionRecord == null)
					throw new ArgumentNullException("aTransmissionRecord cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				// No duplicate check on Identifier. Appending a record whose Identifier already
				// exists makes SetTransmissionRecord and GetTransmissionRecord see only the
				// earlier one.
				TransmissionList lTransmissionList = new TransmissionList();
				BRANEREXFile.GetTransmissionList(aFilename, lTransmissionList);
				lTransmissionList.Add(aTransmissionRecord);
				BRANEREXFile.SetTransmissionList(aFilename, lTransmissionList);
			}
		}

		#endregion

		#region FingerPrint Section
		public static int GetFingerPrintSize(string aFilename)
		{
			return BRANEREXFile._branerexWrapper.FingerPrintSize(aFilename);
		}

		/// <summary>
		/// Sets a fingerprint into a BRANEREX file
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aFPData"></param>
		public static void SetFingerPrint(string aFilename, byte[] aFPData)
		{
			lock (_fileLock)
			{
				_branerexWrapper.FingerPrintWrite(aFilename, aFPData);
			}
		}

		/// <summary>
		/// If the file has been assigned, this will return the data
		/// </summary>
		/// <param name="aFilename"></param>
		/// <returns></returns>
        public static byte[] GetFingerPrint(string aFilename)
        {
            lock (_fileLock)
            {
                return _branerexWrapper.FingerPrintRead(aFilename);
            }
        }

		/// <summary>
		/// Removes the fingerprint from the file.
		/// </summary>
		/// <param name="aFilename"></param>
		public static void DeleteFingerPrint(string aFilename)
		{
			lock (_fileLock)
			{
				_branerexWrapper.FingerPrintDelete(aFilename);
			}
		}

		/// <summary>
		/// File to BRANEREX Import of a Fingerprint.
		/// </summary>
		/// <param name="aBranerexFilename"></param>
		/// <param name="aKsfFilename"></param>
		public static void FingerPrintImport(string aBranerexFilename, string aKsfFilename)
		{
			lock (_fileLock)
			{
				_branerexWrapper.FingerPrintImport(aBranerexFilename, aKsfFilename);
			}
		}

		#endregion

		#region Documents
		/// <summary>
		/// Returns a list of the documents in the BRANEREX object
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aDocumentList"></param>
		public static void GetDocumentList(string aFilename, DocumentList aDocumentList)
		{
			lock (_fileLock)
			{
				if (aDocumentList == null)
					throw new ArgumentNullException("aDocumentList cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				// The caller's list is cleared first, so unlike GetTransmissionList the result
				// holds only what the file contains.
				aDocumentList.Clear();
				string lDocumentList = _branerexWrapper.DocumentsReadString(aFilename);
				// The section is a ';' separated list of names. Empty entries from leading,
				// trailing or doubled separators are skipped, so "a;;b;" yields two documents.
				// Only Name is filled in; Path stays unset.
				string[] lDocumentNames = lDocumentList.Split(';');
				foreach (string lDocumentName in lDocumentNames)
				{
					if (string.IsNullOrEmpty(lDocumentName)) continue;
					Document lDocument = new Document();
					lDocument.Name = lDocumentName;
					aDocumentList.Add(lDocument);
				}
			}
		}

		/// <summary>
		/// Looks to see if a document is in the list
		/// </summary>
		/// <param name="aDocumentList"></param>
		/// <param name="aDocumentName"></param>
		/// <returns></returns>
		private static bool DocumentExists(DocumentList aDocumentList, string aDocumentName)
		{
			foreach (Document lOriginal in aDocumentList)
			{
				// Names are compared case-insensitively, so "Scan.PDF" and "scan.pdf" count as the
				// same document.
				if (lOriginal.Name.ToLower() == aDocumentName.ToLower())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets the document list, given a list of the specified documents, it is through the access of [_branerexWrapper]
		/// that one can remove the documents deemed to be missing from the list.  That is that the process will cause
		/// files to be added from disk, onto the BRANEREX file, and removed if they are shown to be deleted.
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aDocumentList"></param>
		public static void SetDocumentList(string aFilename, DocumentList aDocumentList)
		{
			lock (_fileLock)
			{
				if (aDocumentList == null)
					throw new ArgumentNullException("aDocumentList cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				// Snapshot of the names stored before any import. The removal pass below compares
				// against this snapshot, not against the file after the imports.
				DocumentList lStoredDocumentList = new DocumentList();
				BRANEREXFile.GetDocumentList(aFilename, lStoredDocumentList);
				foreach (Document lDocument in aDocumentList)
				{
					if (BRANEREXFile.DocumentExists(lStoredDocumentList, lDocument.Name))
					{//Document exists  -- Update
						// A document with no Path is kept in the file as it is. Only entries with
						// a Path are imported, whether new or existing.
						if (!string.IsNullOrEmpty(lDocument.Path))
						{
							_branerexWrapper.FileImport(aFilename, lDocument.Path, lDocument.Name);
						}
					}
					else
					{// a new document -- Insert
						if (!string.IsNullOrEmpty(lDocument.Path))
						{
							_branerexWrapper.FileImport(aFilename, lDocument.Path, lDocument.Name);
						}
					}
				}
				// Any stored document whose name is absent from aDocumentList is deleted, so
				// passing an empty list removes every document.
				foreach (Document lStoredDocument in lStoredDocumentList)
				{//Removal of the documents
					if (!BRANEREXFile.DocumentExists(aDocumentList, lStoredDocument.Name))
					{//document should be should be removed from the branerex file
						_branerexWrapper.DocumentDelete(aFilename, lStoredDocument.Name);
					}
				}
			}
		}

		/// <summary>
		/// Exports a document with the specified name from a BRANEREX file to a specified disk location
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aDocumentName"></param>
		/// <param name="aExportFilePath"></param>
		public static void ExportDocument(string aFilename, string aDocumentName, string aExportFilePath)
		{
			lock (_fileLock)
			{
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				if (string.IsNullOrEmpty(aDocumentName))
					throw new ArgumentNullException("aDocumentName cannot be null");
				if (string.IsNullOrEmpty(aExportFilePath))
					throw new ArgumentNullException("aExportFilePath cannot be null");
				_branerexWrapper.FileExport(aFilename, aDocumentName, aExportFilePath);
			}
		}

		/// <summary>
		/// Imports a single document without touching the others, unlike SetDocumentList which also
		/// deletes what is not listed.
		/// </summary>
		public static void ImportDocument(string aFilename, string aDocumentName, string aSourceFile)
		{
			lock (_fileLock)
			{
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				if (string.IsNullOrEmpty(aDocumentName))
					throw new ArgumentNullException("aDocumentName cannot be null");
				if (string.IsNullOrEmpty(aSourceFile))
					throw new ArgumentNullException("aSourceFile cannot be null");
				_branerexWrapper.FileImport(aFilename, aSourceFile, aDocumentName);
			}
		}

		/// <summary>
		/// This call will export, and the display the file that is specified in [aDocumentName] inside of the BRANEREX file [aFilename].
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aDocumentName"></param>
		/// <param name="aExportFilePath"></param>
		public static void ViewDocument(string aFilename, string aDocumentName, string aExportFilePath)
		{
			if (string.IsNullOrEmpty(aFilename))
				throw new ArgumentNullException("aFilename cannot be null");
			if (string.IsNullOrEmpty(aDocumentName))
				throw new ArgumentNullException("aDocumentName cannot be null");
			if (string.IsNullOrEmpty(aExportFilePath))
				throw new ArgumentNullException("aExportFilePath cannot be null");
			// The lock covers only the export. The viewer process starts after it is released, so
			// a slow launch does not hold up other callers.
			lock (_fileLock)
			{
				BRANEREXFile.ExportDocument(aFilename, aDocumentName, aExportFilePath);
			}
			// Starting the exported path directly relies on the shell's file association for its
			// extension. The process is not awaited or tracked; only its handle is released.
			Process proc = new Process();
            proc.EnableRaisingEvents = false;
			proc.StartInfo.FileName = aExportFilePath;
			proc.Start();
			proc.Dispose();
		}

		/// <summary>
		/// Removes a document from the BRANEREX.
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aDocumentName"></param>
		public static void DeleteDocument(string aFilename, string aDocumentName)
		{
			lock (_fileLock)
			{
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				if (string.IsNullOrEmpty(aDocumentName))
					throw new ArgumentNullException("aDocumentName cannot be null");
				_branerexWrapper.DocumentDelete(aFilename, aDocumentName);
			}
		}
		#endregion

		#region Server Data
		/// <summary>
		/// Returns the size of the server data information
		/// </summary>
		/// <param name="aFilename"></param>
		/// <returns></returns>
		public static int GetDataSize(string aFilename)
		{
			return _branerexWrapper.DataSize(aFilename);
		}

		/// <summary>
		/// Returns the offline data cache
		/// </summary>
		/// <param name="aFilename"></param>
		/// <returns></returns>
		public static OfflineCache GetOfflineData(string aFilename)
		{
			lock (_fileLock)
			{
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				// An empty data section returns a new empty cache rather than null. If
				// deserialization fails to produce an OfflineCache, the as-cast makes the result
				// null.
				OfflineCache lOfflineCache = new OfflineCache();
				string lData = _branerexWrapper.DataReadString(aFilename);
				if (!string.IsNullOrEmpty(lData))
					lOfflineCache = XmlUtilities.DeserializeFromXml(lData, typeof(OfflineCache)) as OfflineCache;
				return lOfflineCache;
			}
		}

		/// <summary>
		/// Sets the offline data into the file.
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aOfflineCache"></param>
		public static void PutOfflineData(string aFilename, OfflineCache aOfflineCache)
		{
			lock (_fileLock)
			{
				if (aOfflineCache == null)
					throw new ArgumentNullException("aOfflineCache cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				_branerexWrapper.DataWrite(aFilename, XmlUtilities.SerializeToXml(aOfflineCache, typeof(OfflineCache)));
			}
		}

		/// <summary>
		/// Sets a string into the data block.
		/// </summary>
		/// <param name="aFileName"></param>
		/// <param name="aData"></param>
		public static void PutData(string aFileName, string aData)
		{
			lock (_fileLock)
			{
				// Unlike the other writers, the PutData overloads and GetFingerPrint,
				// SetFingerPrint and related fingerprint calls do no argument checks here. Null
				// handling is left to the wrapper.
				_branerexWrapper.DataWrite(aFileName, aData);
			}
		}

		/// <summary>
		/// Returns the string that is stored in the BRANEREX data block
		/// </summary>
		/// <param name="aFileName"></param>
		/// <returns></returns>
		public static string GetData(string aFileName)
		{
			lock (_fileLock)
			{
				if (string.IsNullOrEmpty(aFileName))
				{
					throw new ArgumentNullException("aFilename cannot be null");
				}
				return _branerexWrapper.DataReadString(aFileName);
			}
		}

		/// <summary>
		/// Sets an array of bytes into the data block.
		/// </summary>
		/// <param name="aFileName"></param>
		/// <param name="aData"></param>
		public static void PutData(string aFileName, byte[] aData)
		{
			lock (_fileLock)
			{
				_branerexWrapper.DataWrite(aFileName, aData);
			}
		}

		/// <summary>
		/// Returns the current data blob of information
		/// </summary>
		/// <param name="aFileName"></param>
		/// <returns></returns>
		public static byte[] GetDataArray(string aFileName)
		{
			lock (_fileLock)
			{
				if (string.IsNullOrEmpty(aFileName))
				{
					throw new ArgumentNullException("aFilename cannot be null");
				}
				return _branerexWrapper.DataRead(aFileName);
			}
		}	
		#endregion

		#region Additional Info
		/// <summary>
		/// Returns the size of the contents in the aFilename
		/// </summary>
		/// <param name="aFilename"></param>
		/// <returns></returns>
		public static int GetAddInfoSize(string aFilename)
		{
			return _branerexWrapper.AddInfoSize(aFilename);
		}

		/// <summary>
		/// Sets the additional information within a file
		/// </summary>
		/// <param name="aFileName"></param>
		/// <param name="aAddInfoReport"></param>
		public static void SetAddInfo(string aFileName, AddInfoReport aAddInfoReport)
		{
			lock (_fileLock)
			{
				// Throws NullReferenceException when aAddInfoReport is null, because GetType is
				// called on it.
				_branerexWrapper.AddInfoWrite(aFileName, XmlUtilities.SerializeToXml(aAddInfoReport, aAddInfoReport.GetType()));
			}
		}

		/// <summary>
		/// Returns the additional information within a file
		/// </summary>
		/// <param name="aFileName"></param>
		/// <param name="aAddInfoReport"></param>
		public static void GetAddInfo(string aFileName, AddInfoReport aAddInfoReport)
		{
			// Takes the lock through the call. A missing section yields null, which is passed to
			// Assign as is.
			AddInfoReport lAddInfoReport = BRANEREXFile.GetAddInfo(aFileName);
			aAddInfoReport.Assign(lAddInfoReport);
		}

		/// <summary>
		/// Returns the additional information within a file
		/// </summary>
		/// <param name="aFileName"></param>
		/// <returns></returns>
		public static AddInfoReport GetAddInfo(string aFileName)
		{
			lock (_fileLock)
			{
				if (string.IsNullOrEmpty(aFileName))
				{
					throw new ArgumentNullException("aFilename cannot be null");
				}
				string lData = _branerexWrapper.AddInfoReadString(aFileName);
				// Returns null, not an empty report, when the section is empty.
				AddInfoReport lAddInfoReport = null;
				if (!String.IsNullOrEmpty(lData))
					lAddInfoReport = XmlUtilities.DeserializeFromXml(lData, typeof(AddInfoReport)) as AddInfoReport;
				return lAddInfoReport;
			}
		}	
		#endregion

		#region Security Section -- For Error List
		/// <summary>
		/// Returns the size of the contents in the BRANEREX file
		/// </summary>
		/// <param name="aFilename"></param>
		/// <returns></returns>
		public static int GetErrorListSize(string aFilename)
		{
			return _branerexWrapper.ErrorListSize(aFilename);
		}

		/// <summary>
		/// Returns the error list from a BRANEREX file
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aErrorList"></param>
		public static void GetErrorList(string aFilename, ErrorList aErrorList)
		{
			lock (_fileLock)
			{
				if (aErrorList == null)
					throw new ArgumentNullException("aErrorList cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				string lData = _branerexWrapper.ErrorListString(aFilename);
				if (!string.IsNullOrEmpty(lData))
					aErrorList.AddRange(XmlUtilities.DeserializeFromXml(lData, typeof(ErrorList)) as ErrorList);
			}
		}

		/// <summary>
		/// Places the error list into the BRANEREX file.  
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aErrorList"></param>
		public static void PutErrorList(string aFilename, ErrorList aErrorList)
		{
			lock (_fileLock)
			{
				if (aErrorList == null)
					throw new ArgumentNullException("aErrorList cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
                // The error list is written through SecurityWrite, which is the section read back
                // by ErrorListString.
                _branerexWrapper.SecurityWrite(aFilename, XmlUtilities.SerializeToXml(aErrorList, typeof(ErrorList)));
			}
		}	
		#endregion

		#region Identifier Section
		/// <summary>
		/// Returns the size of the contents in the BRANEREX file
		/// </summary>
		/// <param name="aFilename"></param>
		/// <returns></returns>
		public static int GetIdentifierSize(string aFilename)
		{
			lock (_fileLock)
			{
				return _branerexWrapper.IdentifierSize(aFilename);
			}
		}

		/// <summary>
		/// Retunrs the Identifier from a BRANEREX file
		/// </summary>
		/// <param name="aFilename"></param>
		/// <returns></returns>
		public static string GetIdentifier(string aFilename)
		{
			lock (_fileLock)
			{
				if (string.IsNullOrEmpty(aFilename))
				{
					throw new ArgumentNullException("aFilename cannot be null");
				}
				return _branerexWrapper.IdentifierString(aFilename);
			}
		}
		#endregion

		#region Photo Proof AFIS Request
		/// <summary>
		/// Returns the current size of the Request Section 
		/// </summary>
		/// <param name="aFilename"></param>
		/// <returns></returns>
		public static int GetAfisRequestSize(string aFilename)
		{
			return _branerexWrapper.AfisRequestSize(aFilename);
		}

		/// <summary>
		/// Returns the current state of the specified group in the project
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aAfisRequest"></param>
		public static void GetAfisRequest(string aFilename, Weltadex.PCV.Business.AFIS.AFISRequest aAfisRequest)
		{
			lock (_fileLock)
			{
				if (aAfisRequest == null)
					throw new ArgumentNullException("aAfisRequest cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				string lData = _branerexWrapper.AfisRequestReadString(aFilename);
				if (!string.IsNullOrEmpty(lData))
					aAfisRequest.Assign(XmlUtilities.DeserializeFromXml(lData, typeof(Weltadex.PCV.Business.AFIS.AFISRequest)) as Weltadex.PCV.Business.AFIS.AFISRequest);
			}
		}

		/// <summary>
		/// Sets the current state of the specified group in the project
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aAFISRequest"></param>
		public static void PutAfisRequest(string aFilename, Weltadex.PCV.Business.AFIS.AFISRequest aAFISRequest)
		{
			lock (_fileLock)
			{
				if (aAFISRequest == null)
					throw new ArgumentNullException("aAFISRequest cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");

                // Every AFIS request is stamped as Version 1 before it is saved, overwriting
                // whatever version the caller set. This also changes the caller's object.
                aAFISRequest.Version = 1;

				_branerexWrapper.AfisRequestWrite(aFilename, XmlUtilities.SerializeToXml(aAFISRequest, aAFISRequest.GetType()));
			}
		}

		/// <summary>
		/// Removes the AfisRequest from the BRANEREX file.
		/// </summary>
		/// <param name="aFilename"></param>
		public static void DeleteAfisRequest(string aFilename)
		{
			lock (_fileLock)
			{
				_branerexWrapper.AfisRequestDelete(aFilename);
			}
		}
		#endregion

		#region Prerequisite Document Section
		/// <summary>
		/// Returns a list of the Prerequisite documents in the BRANEREX object
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aDocumentList"></param>
		public static void GetPrerequisiteDocumentList(string aFilename, DocumentList aDocumentList)
		{
			lock (_fileLock)
			{
				if (aDocumentList == null)
					throw new ArgumentNullException("aDocumentList cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				aDocumentList.Clear();
				string lDocumentList = _branerexWrapper.PrerequisiteDocumentsReadString(aFilename);
				// Same ';' separated name format and empty-entry skipping as GetDocumentList, but
				// read from the prerequisite section.
				string[] lDocumentNames = lDocumentList.Split(';');
				foreach (string lDocumentName in lDocumentNames)
				{
					if (string.IsNullOrEmpty(lDocumentName)) continue;
					Document lDocument = new Document();
					lDocument.Name = lDocumentName;
					aDocumentList.Add(lDocument);
				}
			}
		}

		/// <summary>
		/// Looks to see if a Prerequisite document is in the list
		/// </summary>
		/// <param name="aDocumentList"></param>
		/// <param name="aDocumentName"></param>
		/// <returns></returns>
		private static bool PrerequisiteDocumentExists(DocumentList aDocumentList, string aDocumentName)
		{
			foreach (Document lOriginal in aDocumentList)
			{
				if (lOriginal.Name.ToLower() == aDocumentName.ToLower())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets the Prerequisite document list, given a list of the specified documents, it is through the access of [_branerexWrapper]
		/// that one can remove the documents deemed to be missing from the list.  That is that the process will cause
		/// files to be added from disk, onto the BRANEREX file, and removed if they are shown to be deleted.
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aDocumentList"></param>
		public static void SetPrerequisiteDocumentList(string aFilename, DocumentList aDocumentList)
		{
			lock (_fileLock)
			{
				if (aDocumentList == null)
					throw new ArgumentNullException("aDocumentList cannot be null");
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				// Same sync rules as SetDocumentList: entries with a Path are imported, and stored
				// names absent from aDocumentList are deleted. Case is ignored throughout, and an
				// empty list removes every prerequisite document.
				DocumentList lStoredDocumentList = new DocumentList();
				BRANEREXFile.GetPrerequisiteDocumentList(aFilename, lStoredDocumentList);
				foreach (Document lDocument in aDocumentList)
				{
					if (BRANEREXFile.PrerequisiteDocumentExists(lStoredDocumentList, lDocument.Name))
					{//Document exists  -- Update
						if (!string.IsNullOrEmpty(lDocument.Path))
						{
							_branerexWrapper.PrerequisiteFileImport(aFilename, lDocument.Path, lDocument.Name);
						}
					}
					else
					{// a new document -- Insert
						if (!string.IsNullOrEmpty(lDocument.Path))
						{
							_branerexWrapper.PrerequisiteFileImport(aFilename, lDocument.Path, lDocument.Name);
						}
					}
				}
				foreach (Document lStoredDocument in lStoredDocumentList)
				{//Removal of the documents
					if (!BRANEREXFile.PrerequisiteDocumentExists(aDocumentList, lStoredDocument.Name))
					{//document should be should be removed from the branerex file
						_branerexWrapper.PrerequisiteDocumentDelete(aFilename, lStoredDocument.Name);
					}
				}
			}
		}

		/// <summary>
		/// Exports a Prerequisite document with the specified name from a BRANEREX file to a specified disk location
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aDocumentName"></param>
		/// <param name="aExportFilePath"></param>
		public static void ExportPrerequisiteDocument(string aFilename, string aDocumentName, string aExportFilePath)
		{
			lock (_fileLock)
			{
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				if (string.IsNullOrEmpty(aDocumentName))
					throw new ArgumentNullException("aDocumentName cannot be null");
				if (string.IsNullOrEmpty(aExportFilePath))
					throw new ArgumentNullException("aExportFilePath cannot be null");
				_branerexWrapper.PrerequisiteFileExport(aFilename, aDocumentName, aExportFilePath);
			}
		}

		public static void ImportPrerequisiteDocument(string aFilename, string aDocumentName, string aSourceFile)
		{
			lock (_fileLock)
			{
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				if (string.IsNullOrEmpty(aDocumentName))
					throw new ArgumentNullException("aDocumentName cannot be null");
				if (string.IsNullOrEmpty(aSourceFile))
					throw new ArgumentNullException("aSourceFile cannot be null");
				_branerexWrapper.PrerequisiteFileImport(aFilename, aSourceFile, aDocumentName);
			}
		}

		/// <summary>
		/// This call will export, and the display the file that is specified in [aDocumentName] inside of the BRANEREX file [aFilename].
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aDocumentName"></param>
		/// <param name="aExportFilePath"></param>
		public static void ViewPrerequisiteDocument(string aFilename, string aDocumentName, string aExportFilePath)
		{
			if (string.IsNullOrEmpty(aFilename))
				throw new ArgumentNullException("aFilename cannot be null");
			if (string.IsNullOrEmpty(aDocumentName))
				throw new ArgumentNullException("aDocumentName cannot be null");
			if (string.IsNullOrEmpty(aExportFilePath))
				throw new ArgumentNullException("aExportFilePath cannot be null");
			// Lock held only for the export; the viewer launch happens outside it.
			lock (_fileLock)
			{
				BRANEREXFile.ExportPrerequisiteDocument(aFilename, aDocumentName, aExportFilePath);
			}
			Process proc = new Process();
            proc.EnableRaisingEvents = false;
			proc.StartInfo.FileName = aExportFilePath;
			proc.Start();
			proc.Dispose();
		}

		/// <summary>
		/// Removes a document from the BRANEREX.
		/// </summary>
		/// <param name="aFilename"></param>
		/// <param name="aDocumentName"></param>
		public static void DeletePrerequisiteDocument(string aFilename, string aDocumentName)
		{
			lock (_fileLock)
			{
				if (string.IsNullOrEmpty(aFilename))
					throw new ArgumentNullException("aFilename cannot be null");
				if (string.IsNullOrEmpty(aDocumentName))
					throw new ArgumentNullException("aDocumentName cannot be null");
				_branerexWrapper.PrerequisiteDocumentDelete(aFilename, aDocumentName);
			}
		}

		#endregion
    }
}
