/*
 * Manages additional-info reports stored as .ksa files on disk, plus a web-service call that
 * fetches report lists. Opening an AddInfoFile makes a working copy next to the original and loads
 * it through BRANEREXFile. Edits, saves and document changes all go to that copy. Saving copies
 * the working file back over the original, and closing deletes the working copy and reloads from
 * the original. Size, document and move operations choose FileName or TempFileName based on Mode,
 * so callers must keep Open and Close paired around edits.
 */
namespace LorraVan.Business
{
	using System;
	using System.IO;	
	using System.Security.Cryptography.X509Certificates;
	using LorraVan.Support;	
	using LorraVan.Business.epcvOnline;
	#region AddInfoData
	
	/// <summary>
	/// Holds no state of its own; each method reads or updates the AddInfoReport or AddInfoFile it
	/// is given.
	/// </summary>
	internal class AddInfoData
	{
		#region Methods
		/// <summary>
		/// Only AddInfoFile instances have a size on disk; any other AddInfoReport reports 0.
		/// </summary>
		public int GetAddInfoSize(AddInfoReport aAddInfoReport) 
		{			
			if (aAddInfoReport == null) throw new ArgumentNullException("aAddInfoReport");
			
			if (aAddInfoReport is AddInfoFile)
			{ return GetFileSize(aAddInfoReport as AddInfoFile); }
			return 0;
		}
		/// <summary>
		/// Measures the working copy when one is set, otherwise the original; for a closed file
		/// both names are equal, so either gives the same size.
		/// </summary>
		public int GetFileSize(AddInfoFile aAddInfoFile)
		{
			string vFileName = aAddInfoFile.TempFileName;
			if (String.IsNullOrEmpty(aAddInfoFile.TempFileName)) vFileName = aAddInfoFile.FileName;			
			if (vFileName == null) return 0;
						
			FileInfo vInfo = new FileInfo(vFileName);
			return (int) vInfo.Length;
		}		
		/// <summary>
		/// Calling this on a report that is already open does nothing. Plain reports only change
		/// Mode, while files also get a working copy.
		/// </summary>
		public void Open(AddInfoReport aAddInfoReport)
		{
			if (aAddInfoReport.Mode == AddInfoMode.Open) return;
			if (aAddInfoReport is AddInfoFile)
			{	OpenAddInfoFile(aAddInfoReport as AddInfoFile); }
			else
			{ aAddInfoReport.Mode = AddInfoMode.Open; }
		}
		/// <summary>
		/// The working copy keeps the original's folder and base name with the extension swapped,
		/// so C:\data\case.ksa is copied to C:\data\case.~ksa and loaded from there.
		/// </summary>
		public void OpenAddInfoFile(AddInfoFile aAddInfoFile)
		{
			if (aAddInfoFile.Mode == AddInfoMode.Open) return;

			string vPath = Path.GetDirectoryName(aAddInfoFile.FileName);
			string vFileName = Path.ChangeExtension(Path.GetFileName(aAddInfoFile.FileName), ".~ksa");

			aAddInfoFile.TempFileName = Path.Combine(vPath, vFileName);

			// Make a working copy
			BRANEREXFile.FileCopy(aAddInfoFile.FileName, aAddInfoFile.TempFileName);
			
			// Get the contents of the working copy
			BRANEREXFile.GetAddInfo(aAddInfoFile.TempFileName, aAddInfoFile);

			// Mode is 'opened' 
			aAddInfoFile.Mode = AddInfoMode.Open;			
		}
		/// <summary>
		/// Calling this on a report that is already closed does nothing. For files this discards
		/// the working copy, so call SaveAddInfoFile first to keep edits.
		/// </summary>
		public void Close(AddInfoReport aAddInfoReport)
		{
			if (aAddInfoReport.Mode == AddInfoMode.Close) return;
			if (aAddInfoReport is AddInfoFile)
			{ CloseAddInfoFile(aAddInfoReport as AddInfoFile); }
			else
			{ aAddInfoReport.Mode = AddInfoMode.Close; }
		}
		/// <summary>
		/// After this, TempFileName equals FileName, which is the state the closed-mode branches in
		/// GetFileSize, GetDocuments and MoveAddInfoFile rely on.
		/// </summary>
		public void CloseAddInfoFile(AddInfoFile aAddInfoFile)
		{
			if (aAddInfoFile.Mode == AddInfoMode.Close) return;
			
			// Inform BRANEREX to delete temp file
			BRANEREXFile.FileDelete(aAddInfoFile.TempFileName);

			// Perpare property
			aAddInfoFile.TempFileName = aAddInfoFile.FileName;
			
			// Repopulate the AddInfoFile object
			aAddInfoFile.Mode = AddInfoMode.Close;
			// Reloading from the original replaces any in-memory values that came from the
			// discarded working copy.
			BRANEREXFile.GetAddInfo(aAddInfoFile.FileName, aAddInfoFile);
		}
		/// <summary>
		/// Writes a new .ksa file seeded from the given report and returns it in the requested
		/// mode. When aReport is non-null, its FileSize is updated to the new file's size.
		/// </summary>
		public AddInfoFile CreateAddInfoFile(AddInfoReport aAddInfoReport, string aFileName, AddInfoMode aMode)
		{
			string vFileName = aFileName;
			if (String.IsNullOrEmpty(vFileName))
			{
				// With no file name given, a GUID's 32 hex digits without hyphens plus .ksa in the
				// system temp folder give a unique name.
				string vGuidName = System.Guid.NewGuid().ToString();
				vGuidName = vGuidName.Replace ("-", "");
				vFileName = Path.Combine(Path.GetTempPath(), vGuidName + ".ksa");			
			}
			AddInfoFile vAddInfoFile = new AddInfoFile();
			if (aAddInfoReport != null)
			{
				vAddInfoFile.Assign(aAddInfoReport);
			}
			
			// FileName and TempFileName are set before the file is written, because GetFileSize
			// reads them for the new object's FileSize.
			vAddInfoFile.FileName = vFileName;
			vAddInfoFile.TempFileName = vFileName;
			SaveAddInfoToFile(vAddInfoFile, vFileName);
			
			// Opening happens only after the file is written, because OpenAddInfoFile copies the
			// file that now exists on disk.
			if (aMode == AddInfoMode.Open) Open(vAddInfoFile);

			if (aAddInfoReport != null) aAddInfoReport.FileSize = GetFileSize(vAddInfoFile);
			return vAddInfoFile;			
		}		
		/// <summary>
		/// Writes straight to aFileName with no working copy involved, then refreshes FileSize from
		/// the report's own file names.
		/// </summary>
		public void SaveAddInfoToFile(AddInfoReport aAddInfoReport, string aFileName)
		{
			BRANEREXFile.SetAddInfo(aFileName, aAddInfoReport);
			aAddInfoReport.FileSize = GetAddInfoSize(aAddInfoReport);			
		}
		/// <summary>
		/// Writes to the working copy first and then copies it over the original with overwrite
		/// enabled. The copy is skipped when the file is closed and both names match.
		/// </summary>
		public void SaveAddInfoFile(AddInfoFile aAddInfoFile)
		{
			if (aAddInfoFile == null) throw new ArgumentNullException("aAddInfoFile", "Parameter cannot be null");

			BRANEREXFile.SetAddInfo(aAddInfoFile.TempFileName, aAddInfoFile);
			if (aAddInfoFile.FileName != aAddInfoFile.TempFileName) File.Copy(aAddInfoFile.TempFileName, aAddInfoFile.FileName, true);
		}
		/// <summary>
		/// Only closed files can be moved, because an open one has a separate working copy that
		/// this method would leave behind.
		/// </summary>
		public void MoveAddInfoFile(AddInfoFile aAddInfoFile, string aDirectoryName)
		{
			if (aAddInfoFile == null) throw new ArgumentNullException("aAddInfoFile", "Parameter cannot be null");
			if (String.IsNullOrEmpty(aDirectoryName)) throw new ArgumentNullException("aDirectoryName", "Parameter is null or empty");
			if (!Directory.Exists(aDirectoryName)) throw new DirectoryNotFoundException(string.Format("'{0} could not be found", aDirectoryName));
			if (aAddInfoFile.Mode == AddInfoMode.Open) throw new Exception("Cannot move an AddInfoFile object is mode is open.");

			// Keeps the file name and changes only the folder. Both name properties are reset
			// afterwards, since a closed file keeps them equal.
			string vFileName = Path.Combine(aDirectoryName, Path.GetFileName(aAddInfoFile.FileName));
			
			File.Move(aAddInfoFile.FileName, vFileName);
			aAddInfoFile.FileName = vFileName;
			aAddInfoFile.TempFileName = vFileName;
		}
		/// <summary>
		/// Loads every .ksa file in the folder as a closed AddInfoFile, with both names set to that
		/// file.
		/// </summary>
		public AddInfoReportList GetAddInfosFromFolder(string aDirectoryName)
		{
			if (String.IsNullOrEmpty(aDirectoryName)) throw new ArgumentNullException("aDirectoryName");
			if (!Directory.Exists(aDirectoryName)) throw new DirectoryNotFoundException(aDirectoryName);

			AddInfoReportList vReportList = new AddInfoReportList();			
			
			// Working copies end in .~ksa, so this pattern does not pick them up.
			string[] vFiles = Directory.GetFiles(aDirectoryName, "*.ksa");
			foreach (string vFileName in vFiles)
			{
				AddInfoFile vAddInfo = new AddInfoFile();
				BRANEREXFile.GetAddInfo(vFileName, vAddInfo);
				
				vAddInfo.FileName = vFileName;
				vAddInfo.TempFileName = vFileName;
				vReportList.Add(vAddInfo);
			}
			return vReportList;			
		}
		/// <summary>
		/// Starts the service call and returns at once. The result reaches the caller only through
		/// aUserState.Delegate, called from vService_branerexGetAddInfoCompleted.
		/// </summary>
		public void GetAddInfosAsync(UserLogon aUserLogon, AsyncUserState aUserState)
		{
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

			// Create LogonXml
			LogonXml vLogonXml = new LogonXml(aUserLogon);
			// Serialise to XML
			string vLogonToken = XmlUtilities.SerializeToXml(vLogonXml, typeof(LogonXml));

			// Setup Service and call GetAddInfo
			epcvOnlineService vService = new epcvOnlineService();
			vService.EnableDecompression = true;
			vService.branerexGetAddInfoCompleted += new branerexGetAddInfoCompletedEventHandler(vService_branerexGetAddInfoCompleted);
			vService.branerexGetAddInfoAsync(vLogonToken, aUserState);
		}
		/// <summary>
		/// Unsubscribes first so that each service object runs this handler once.
		/// </summary>
		private void vService_branerexGetAddInfoCompleted(object sender, branerexGetAddInfoCompletedEventArgs e)
		{
			(sender as epcvOnlineService).branerexGetAddInfoCompleted -= new branerexGetAddInfoCompletedEventHandler(vService_branerexGetAddInfoCompleted);

			AsyncCompletedEventArgs vArgs = new AsyncCompletedEventArgs();
			AsyncUserState vUserState = (AsyncUserState)e.UserState;
			
			try
			{
				vArgs.Cancelled = e.Cancelled;
				vArgs.Error = e.Error;
				vArgs.UserState = vUserState;
				// Returning here still runs the finally block, so the delegate receives the cancel
				// or error.
				if (vArgs.Cancelled || vArgs.Error != null) return;
								
				try
				{
					GetAddInfosResultXml vResultXml = (GetAddInfosResultXml)XmlUtilities.DeserializeFromXml(e.Result, typeof(GetAddInfosResultXml));
					// A non-zero status code becomes an Error whose message is the service's
					// description, and Result stays unset.
					if (vResultXml.Status.Code != 0) throw new Exception(vResultXml.Status.Description);
					vArgs.Result = vResultXml.AddInfoReportList;
				}
				catch(Exception ex)
				{ vArgs.Error = ex; }
			}
			finally
			{
				// Runs on success, cancel and failure alike, provided a delegate was supplied.
				if (vUserState != null && vUserState.Delegate != null) vUserState.Delegate(vArgs);
			}
		}
		/// <summary>
		/// Imports into the working copy, so the change reaches the original only after
		/// SaveAddInfoFile.
		/// </summary>
		public void AddDocument(AddInfoReport aAddInfo, string aFileName, string aDocumentName)
		{
			AddInfoFile vFile = aAddInfo as AddInfoFile;
			if (vFile.Mode == AddInfoMode.Close)				
			{
				throw new Exception("AddInfo must be open for editing");
			}
			BRANEREXFile.ImportDocument(vFile.TempFileName, aDocumentName, aFileName);
			vFile.HasDocuments = true;
			aAddInfo.FileSize = GetAddInfoSize(aAddInfo);
		}
		/// <summary>
		/// HasDocuments is recomputed by listing what remains in the working copy.
		/// </summary>
		public void DeleteDocument(AddInfoReport aAddInfo, string aDocumentName)
		{
			AddInfoFile vFile = aAddInfo as AddInfoFile;
			if (vFile.Mode == AddInfoMode.Close)				
			{
				throw new Exception("AddInfo must be open for editing");
			}
			BRANEREXFile.DeleteDocument(vFile.TempFileName, aDocumentName);
			vFile.HasDocuments =  (GetDocuments(vFile).Length > 0);
			aAddInfo.FileSize = GetAddInfoSize(aAddInfo);
		}
		/// <summary>
		/// Lists document names from the working copy when open, else from the original. As a side
		/// effect it sets HasDocuments, false for an empty list.
		/// </summary>
		public string[] GetDocuments(AddInfoReport aAddInfo)
		{
			AddInfoFile vFile = aAddInfo as AddInfoFile;
			DocumentList vList = new DocumentList();
			if (vFile.Mode == AddInfoMode.Open)
			{
				BRANEREXFile.GetDocumentList(vFile.TempFileName, vList);
			}
			else
			{
				BRANEREXFile.GetDocumentList(vFile.FileName, vList);
			}
			string[] vDocuments =  new string[vList.Count];
			int i = 0;
			foreach(Document vDocument in vList)
			{
				vDocuments[i] = vDocument.Name;
				i++;
			}
			aAddInfo.HasDocuments = (vDocuments.Length > 0);
			return vDocuments;
		}
		/// <summary>
		/// Reads from the same file that GetDocuments lists in the current mode.
		/// </summary>
		public void ExportDocument(AddInfoReport aAddInfo, string aDocumentName, string aFileName)
		{
			AddInfoFile vFile = aAddInfo as AddInfoFile;
			if (vFile.Mode == AddInfoMode.Open)
			{
				BRANEREXFile.ExportDocument(vFile.TempFileName, aDocumentName, aFileName);
			}
			else
			{
				BRANEREXFile.ExportDocument(vFile.FileName, aDocumentName, aFileName);
			}
		}
		#endregion		
	}
	#endregion
}
