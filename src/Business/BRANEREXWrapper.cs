/*
 * Exposes a native library's entry points as managed methods, one group per section of a container
 * file: requests, fingerprints, transactions, headers, transmits, named and prerequisite
 * documents, security, data, error lists, identifier, add info and AFIS requests. Nearly every
 * public method passes its native function as a delegate to one shared helper, either a size
 * helper, ReadSection, WriteSection or WriteValueSection. On a read, the library allocates the
 * buffer and returns its length, and the wrapper copies it into a managed array before handing it
 * back through FreeHeapMemory. On a write, the wrapper copies the bytes into unmanaged memory it
 * allocates itself and frees it after the call. The class keeps no fields, so calls share no state
 * and need no particular order.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using LorraVan.Support;

namespace LorraVan.Business
{
	#region typedef

	/// <summary>
	/// Every public method maps one native call onto managed types. A negative native result always
	/// becomes a BRANEREXException, and string overloads use UTF-8 in both directions.
	/// </summary>
	public class BRANEREXWrapper : IDisposable
	{
		
		#region dll definition

		/// <summary>
		/// Every extern below is bound to this library name. The library is loaded on the first
		/// call to any of them, so SetDllDirectory has to run before that first call to change
		/// where it is found.
		/// </summary>
		private const string DLLName = "SmartPacker.dll";

		/// <summary>
		/// Public so callers can set the search directory before any library entry point is first
		/// used.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern bool SetDllDirectory(String pathName);

		/// <summary>
		/// Fills the caller's unmanaged buffer with the message for the most recent failure and
		/// returns the code through the out parameter. The wrapper supplies 100 bytes in
		/// ReadLastError and 255 in ThrowLastError.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetLastError(out int aErrorCode, IntPtr aErrorMessage);

		/// <summary>
		/// Each Get*Size entry point returns a byte count, or a negative value on failure, which
		/// the size helpers turn into an exception.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetRequestSize(string aFilename);

		/// <summary>
		/// Each Read* entry point stores the address of a buffer it allocated through the pointer
		/// and returns that buffer's length. ReadSection copies the buffer and then gives it back
		/// with FreeHeapMemory.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadRequest(string aFilename, IntPtr* aDataPointer);

		/// <summary>
		/// Each Write* entry point receives a wrapper-owned unmanaged buffer and its byte length.
		/// The buffer is freed as soon as the call returns.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int WriteRequest(string aFilename, IntPtr aDataPointer, int aDataLength);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetFingerPrintSize(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadFingerPrint(string aFilename, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int WriteFingerPrint(string aFilename, IntPtr aDataPointer, int aDataLength);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int DeleteFingerPrint(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetTransactionSize(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadTransaction(string aFilename, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int WriteTransaction(string aFilename, IntPtr aDataPointer, int aDataLength);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetHeaderSize(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadHeader(string aFilename, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int WriteHeader(string aFilename, IntPtr aDataPointer, int aDataLength);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetTransmitSize(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadTransmit(string aFilename, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int WriteTransmit(string aFilename, IntPtr aDataPointer, int aDataLength);

		/// <summary>
		/// The document entry points take an extra entry name, which the Value helpers pass through
		/// unchanged.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetDocumentSize(string aFilename, string aDocumentName);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadDocument(string aFilename, string aDocumentName, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int WriteDocument(string aFilename, string aDocumentName, IntPtr aDataPointer, int aDataLength);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int DeleteDocument(string aFilename, string aDocumentName);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int ImportFile(string aFilename, string aSource, string aDest);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int ExportFile(string aFilename, string aSource, string aDest);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetDocumentsSize(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadDocuments(string aFilename, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetSecuritySize(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadSecurity(string aFilename, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int WriteSecurity(string aFilename, IntPtr aDataPointer, int aDataLength);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetDataSize(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadData(string aFilename, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int WriteData(string aFilename, IntPtr aDataPointer, int aDataLength);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetErrorListSize(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadErrorList(string aFilename, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int WriteErrorList(string aFilename, IntPtr aDataPointer, int aDataLength);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetIdentifierSize(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadIdentifier(string aFilename, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetAddInfoSize(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadAddInfo(string aFilename, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int WriteAddInfo(string aFilename, IntPtr aDataPointer, int aDataLength);

		/// <summary>
		/// Takes the address of the pointer variable rather than the pointer itself, together with
		/// the length that the read returned.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int FreeHeapMemory(IntPtr* aDataPointer, int aSize);

		/// <summary>
		/// The decrypted and encrypted outputs come back the same way as Read* results: through a
		/// pointer the library fills, with the length as the return value.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int DecryptData(IntPtr aInPointer, int aInLength, IntPtr* aDecryptedPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int EncryptData(IntPtr aInPointer, int aInLength, IntPtr* aEncryptedPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetAfisRequestSize(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadAfisRequest(string aFilename, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int WriteAfisRequest(string aFilename, IntPtr aDataPointer, int aDataLength);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int DeleteAfisRequest(string aFilename);

		/// <summary>
		/// Takes two file names and no data buffer. The wrapper checks that both names are
		/// non-empty before calling it.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int ImportFingerPrint(string aBranerexFilename, string aKsfFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetPrerequisiteDocumentSize(string aFilename, string aDocumentName);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadPrerequisiteDocument(string aFilename, string aDocumentName, IntPtr* aDataPointer);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int WritePrerequisiteDocument(string aFilename, string aDocumentName, IntPtr aDataPointer, int aDataLength);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int DeletePrerequisiteDocument(string aFilename, string aDocumentName);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int ImportPrerequisiteFile(string aFilename, string aSource, string aDest);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int ExportPrerequisiteFile(string aFilename, string aSource, string aDest);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetPrerequisiteDocumentsSize(string aFilename);

		[DllImport(DLLName, CallingConvention = CallingConvention.StdCall)]
		private unsafe static extern int ReadPrerequisiteDocuments(string aFilename, IntPtr* aDataPointer);


		#endregion dll definition

		#region base manager methods


		/// <summary>
		/// Signature shared by every Get*Size entry point that takes only a file name, so
		/// GetSectionSize can serve them all.
		/// </summary>
		protected delegate int GetSizeDelegate(string aFilename);

		/// <summary>
		/// Returns the size reported by the library for a named entry. A negative value is turned
		/// into a BRANEREXException, so callers only ever see zero or more.
		/// </summary>
		protected int GetValueSectionSize(string aFilename, string aValue, GetValueSizeDelegate aDelegate)
		{
			int value = aDelegate(aFilename, aValue);
			if (value < 0) ThrowLastError();
			return value;
		}

		/// <summary>
		/// Same rule as GetValueSectionSize, for sections addressed by file name alone. For
		/// example, a result of 0 is returned unchanged, while -1 never returns because
		/// ThrowLastError throws.
		/// </summary>
		protected int GetSectionSize(string aFilename, GetSizeDelegate aDelegate)
		{
			int value = aDelegate(aFilename);
			if (value < 0) ThrowLastError();
			return value;
		}

        /// <summary>
        /// Shared read path: it waits on the file through FileUtilities.WaitForFile with 5000,
        /// calls the native reader, copies the library buffer into a new array and then releases
        /// the library buffer.
        /// </summary>
        protected unsafe byte[] ReadSection(string aFilename, ReadSectionDelegate aReadDelegate)
        {
            FileUtilities.WaitForFile(aFilename, 5000);
            IntPtr dataPointer;
            // Passes the address of the local variable so the library can store its own buffer
            // address in it.
            int dataLength = aReadDelegate(aFilename, &dataPointer);
            // ThrowLastError always throws, so on failure the try block is never entered and no
            // FreeMemory call is made.
            if (dataLength < 0)
            {
                ThrowLastError();
            }
            try
            {
                // A zero length yields an empty array rather than null, and the copy is skipped. A
                // length of 12 yields a 12-byte array filled from the library buffer.
                byte[] buffer = new byte[dataLength];
                if (dataLength > 0)
                {
                    Marshal.Copy(dataPointer, buffer, 0, dataLength);
                }
                return buffer;
            }
            finally
            {
                // Runs after the return value is built and also if the copy throws, so the library
                // buffer is released on both paths, even when its length is 0.
                FreeMemory(&dataPointer, dataLength);
            }
        }


		/// <summary>
		/// The buffer pointer is only valid for the duration of the call, because WriteSection
		/// frees it right afterwards.
		/// </summary>
		protected delegate int WriteSectionDelegate(string aFilename, IntPtr aDataPointer, int aDataLength);
		/// <summary>
		/// Takes a pointer to an IntPtr so the library can return a buffer it allocated, which is
		/// why the delegate type is unsafe.
		/// </summary>
		protected unsafe delegate int ReadSectionDelegate(string aFilename, IntPtr* aDataPointer);

		/// <summary>
		/// aData must not be null, since its Length is read before anything is allocated. An empty
		/// array still goes through the allocate, copy and call steps.
		/// </summary>
		protected void WriteSection(string aFilename, byte[] aData, WriteSectionDelegate aDelegate)
		{
			int value = 0;
			// The wrapper allocates and owns this memory. The finally block frees it even when
			// ThrowLastError throws after a failed write.
			IntPtr p = Marshal.AllocHGlobal(aData.Length);
			try
			{
				Marshal.Copy(aData, 0, p, aData.Length);
				value = aDelegate(aFilename, p, aData.Length);
				if (value < 0) ThrowLastError();
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
		}

		/// <summary>
		/// Write signature for entries addressed by a file name plus an entry name.
		/// </summary>
		protected delegate int WriteValueSectionDelegate(string aFilename, string aValue, IntPtr aDataPointer, int aDataLength);
		protected delegate int GetValueSizeDelegate(string aFilename, string aValue);

		/// <summary>
		/// Works the same way as WriteSection, with aValue passed through as the entry name between
		/// the file name and the buffer.
		/// </summary>
		protected void WriteValueSection(string aFilename, string aValue, byte[] aData, WriteValueSectionDelegate aDelegate)
		{
			int value = 0;
			IntPtr p = Marshal.AllocHGlobal(aData.Length);
			try
			{
				Marshal.Copy(aData, 0, p, aData.Length);
				value = aDelegate(aFilename, aValue, p, aData.Length);
				if (value < 0) ThrowLastError();
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
		}

		#endregion base manager methods

		#region requests

		/// <summary>
		/// Returns the request section's byte count without reading its contents.
		/// </summary>
		public int RequestSize(String aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetRequestSize));
		}

		public unsafe Byte[] RequestRead(String aFilename)
		{
			return ReadSection(aFilename, new ReadSectionDelegate(ReadRequest));
		}

        /// <summary>
        /// Decodes the whole array as UTF-8. An empty section gives an empty string.
        /// </summary>
        public String RequestReadString(String aFilename)
        {
            Byte[] data = RequestRead(aFilename);
            return new UTF8Encoding().GetString(data);
        }

		public void RequestWrite(String aFilename, Byte[] aData)
		{
			WriteSection(aFilename, aData, new WriteSectionDelegate(WriteRequest));
		}
		
		/// <summary>
		/// The length sent to the library is the UTF-8 byte count, not the character count. For
		/// example, "é" becomes 2 bytes, so a length of 2 is passed.
		/// </summary>
		public void RequestWrite(String aFilename, String aData)
		{
            Byte[] data = new UTF8Encoding().GetBytes(aData);
			RequestWrite(aFilename, data);
		}

		#endregion

		#region fingerprints

		public int FingerPrintSize(String aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetFingerPrintSize));
		}

		public unsafe Byte[] FingerPrintRead(String aFilename)
		{
            return ReadSection(aFilename, new ReadSectionDelegate(ReadFingerPrint));
		}

		public void FingerPrintWrite(String aFilename, Byte[] aData)
		{
			WriteSection(aFilename, aData, new WriteSectionDelegate(WriteFingerPrint));
		}

		/// <summary>
		/// Deletion carries no data, so it calls the library directly instead of going through a
		/// helper.
		/// </summary>
		public void FingerPrintDelete(String aFilename)
		{
			int result = DeleteFingerPrint(aFilename);
			if (result < 0) ThrowLastError();
		}

		/// <summary>
		/// The only method here that checks its arguments. A null or an empty name both raise
		/// ArgumentNullException before the library is called.
		/// </summary>
		public void FingerPrintImport(string aBranerexFilename, string aKsfFilename)
		{
			if (string.IsNullOrEmpty(aBranerexFilename)) throw new ArgumentNullException("aBranerexFilename");
			if (string.IsNullOrEmpty(aKsfFilename)) throw new ArgumentNullException("aKsfFilename");
			int result = ImportFingerPrint(aBranerexFilename, aKsfFilename);
			if (result < 0) ThrowLastError();
		}
		#endregion fingerprints

		#region transactions

		/// <summary>
		/// Transactions offer only byte overloads, with no string read or write.
		/// </summary>
		public int TransactionSize(String aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetTransactionSize));
		}

		public unsafe Byte[] TransactionRead(String aFilename)
		{
            return ReadSection(aFilename, new ReadSectionDelegate(ReadTransaction));
		}

		public void TransactionWrite(String aFilename, Byte[] aData)
		{
			WriteSection(aFilename, aData, new WriteSectionDelegate(WriteTransaction));
		}
		
		#endregion

		#region headers

		/// <summary>
		/// Headers follow the same byte-only pattern as transactions.
		/// </summary>
		public int HeaderSize(String aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetHeaderSize));
		}

		public unsafe Byte[] HeaderRead(String aFilename)
		{
            return ReadSection(aFilename, new ReadSectionDelegate(ReadHeader));
		}

		public void HeaderWrite(String aFilename, Byte[] aData)
		{
			WriteSection(aFilename, aData, new WriteSectionDelegate(WriteHeader));
		}

		#endregion

		#region transmits

		public int TransmitSize(String aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetTransmitSize));
		}

		public unsafe Byte[] TransmitRead(String aFilename)
		{
            return ReadSection(aFilename, new ReadSectionDelegate(ReadTransmit));
		}

        /// <summary>
        /// Like RequestReadString, this decodes the full section as UTF-8.
        /// </summary>
        public String TransmitReadString(String aFilename)
        {
            Byte[] data = TransmitRead(aFilename);
            return new UTF8Encoding().GetString(data);
        }

		public void TransmitWrite(String aFilename, Byte[] aData)
		{
			WriteSection(aFilename, aData, new WriteSectionDelegate(WriteTransmit));
		}

		public void TransmitWrite(String aFilename, String aData)
		{
            Byte[] data = new UTF8Encoding().GetBytes(aData);
			TransmitWrite(aFilename, data);
		}

		#endregion

		#region errors


		/// <summary>
		/// Unlike ThrowLastError, this returns the code and message instead of throwing. It ignores
		/// GetLastError's own return value and decodes all 100 bytes without cutting at the first
		/// zero byte.
		/// </summary>
		public string ReadLastError(out int aLastErrorCode)
		{
			int size = 100;
			byte[] buffer = new byte[size];
			IntPtr p = Marshal.AllocHGlobal(buffer.Length);
			try
			{
				GetLastError(out aLastErrorCode, p);
				// Copies the full fixed size, whatever the length of the message the library
				// wrote.
				Marshal.Copy(p, buffer, 0, size);
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
			System.Text.UTF8Encoding converter = new System.Text.UTF8Encoding();
			return converter.GetString(buffer);
		}
		#endregion

		#region section documents
		/// <summary>
		/// Size of one named document within the file, read through the name-aware size helper.
		/// </summary>
		public int DocumentSize(String aFilename, String aDocumentName)
		{
			return GetValueSectionSize(aFilename, aDocumentName, new GetValueSizeDelegate(GetDocumentSize));
		}

		public unsafe Byte[] DocumentRead(string aFilename, string aDocumentName)
		{
			IntPtr data;
			// Unlike ReadSection, this read does not wait for the file; like it, the returned
			// buffer is released through FreeHeapMemory.
			int dataSize = ReadDocument(aFilename, aDocumentName, &data);
			if (dataSize < 0) ThrowLastError();
			try
			{
				// A zero dataSize gives an empty array, and copying zero bytes leaves it
				// unchanged.
				Byte[] returnData = new byte[dataSize];
				Marshal.Copy(data, returnData, 0, dataSize);
				return returnData;
			}
			finally
			{
				// Releases the library buffer whether or not the copy succeeded.
				FreeMemory(&data, dataSize);
			}
		}

		public void DocumentWrite(string aFilename, string aDocumentName, Byte[] aData)
		{
			WriteValueSection(aFilename, aDocumentName, aData, new WriteValueSectionDelegate(WriteDocument));
		}

		/// <summary>
		/// Size of the documents section taken as a whole. The native call takes no document name.
		/// </summary>
		public int DocumentsSize(String aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetDocumentsSize));
		}

		public unsafe Byte[] DocumentsRead(String aFilename)
		{
            return ReadSection(aFilename, new ReadSectionDelegate(ReadDocuments));
		}

        /// <summary>
        /// Decodes the whole documents section as UTF-8.
        /// </summary>
        public String DocumentsReadString(String aFilename)
        {
            Byte[] data = this.DocumentsRead(aFilename);
            return new UTF8Encoding().GetString(data);
        }

		/// <summary>
		/// Removes one named document and throws only on a negative result.
		/// </summary>
		public void DocumentDelete(String aFilename, String aDocumentName)
		{
			int result = DeleteDocument(aFilename, aDocumentName);
			if (result < 0) ThrowLastError();
		}

		/// <summary>
		/// Passes all three strings unchanged to the library. Only the sign of the result is
		/// checked.
		/// </summary>
		public void FileImport(String aFilename, String aSource, String aDest)
		{
			int result = ImportFile(aFilename, aSource, aDest);
			if (result < 0) ThrowLastError();
		}

		public void FileExport(String aFilename, String aSource, String aDest)
		{
			int result = ExportFile(aFilename, aSource, aDest);
			if (result < 0) ThrowLastError();
		}
		#endregion


		#region prerequisite section documents

		/// <summary>
		/// The prerequisite methods mirror the document methods one for one, but target the
		/// prerequisite entry points.
		/// </summary>
		public int PrerequisiteDocumentSize(String aFilename, String aDocumentName)
		{
			return GetValueSectionSize(aFilename, aDocumentName, new GetValueSizeDelegate(GetPrerequisiteDocumentSize));
		}

		public unsafe Byte[] PrerequisiteDocumentRead(string aFilename, string aDocumentName)
		{
			IntPtr data;
			// Follows the same pattern as DocumentRead: no wait for the file, and the buffer is
			// released through FreeHeapMemory.
			int dataSize = ReadPrerequisiteDocument(aFilename, aDocumentName, &data);
			if (dataSize < 0) ThrowLastError();
			try
			{
				Byte[] returnData = new byte[dataSize];
				Marshal.Copy(data, returnData, 0, dataSize);
				return returnData;
			}
			finally
			{
				FreeMemory(&data, dataSize);
			}
		}

		/// <summary>
		/// Encodes nothing itself: the bytes go to WriteValueSection with the document name as the
		/// entry name.
		/// </summary>
		public void PrerequisiteDocumentWrite(string aFilename, string aDocumentName, Byte[] aData)
		{
			WriteValueSection(aFilename, aDocumentName, aData, new WriteValueSectionDelegate(WritePrerequisiteDocument));
		}

		public int PrerequisiteDocumentsSize(String aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetPrerequisiteDocumentsSize));
		}

		public unsafe Byte[] PrerequisiteDocumentsRead(String aFilename)
		{
            return ReadSection(aFilename, new ReadSectionDelegate(ReadPrerequisiteDocuments));
		}

		public String PrerequisiteDocumentsReadString(String aFilename)
		{
			Byte[] data = PrerequisiteDocumentsRead(aFilename);
			return new UTF8Encoding().GetString(data);
		}

		/// <summary>
		/// Same pattern as DocumentDelete, on the prerequisite set.
		/// </summary>
		public void PrerequisiteDocumentDelete(String aFilename, String aDocumentName)
		{
			int result = DeletePrerequisiteDocument(aFilename, aDocumentName);
			if (result < 0) ThrowLastError();
		}

		/// <summary>
		/// Same pattern as FileImport, on the prerequisite entry point.
		/// </summary>
		public void PrerequisiteFileImport(String aFilename, String aSource, String aDest)
		{
			int result = ImportPrerequisiteFile(aFilename, aSource, aDest);
			if (result < 0) ThrowLastError();
		}

		public void PrerequisiteFileExport(String aFilename, String aSource, String aDest)
		{
			int result = ExportPrerequisiteFile(aFilename, aSource, aDest);
			if (result < 0) ThrowLastError();
		}
		#endregion


		#region securitys

		/// <summary>
		/// The security section has size, byte and string read, and byte and string write, but no
		/// delete.
		/// </summary>
		public int SecuritySize(String aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetSecuritySize));
		}

		public unsafe Byte[] SecurityRead(String aFilename)
		{
            return ReadSection(aFilename, new ReadSectionDelegate(ReadSecurity));
		}

		/// <summary>
		/// Decodes the security section as UTF-8.
		/// </summary>
		public String SecurityReadString(String aFilename)
		{
			Byte[] data = SecurityRead(aFilename);
            return new UTF8Encoding().GetString(data);
		}

		public void SecurityWrite(String aFilename, Byte[] aData)
		{
			WriteSection(aFilename, aData, new WriteSectionDelegate(WriteSecurity));
		}

		public void SecurityWrite(String aFilename, String aData)
		{
			Byte[] data = new UTF8Encoding().GetBytes(aData);
			SecurityWrite(aFilename, data);
		}

		#endregion


		#region datas

		/// <summary>
		/// The data section has the same set of operations as the security section.
		/// </summary>
		public int DataSize(String aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetDataSize));
		}

		public unsafe Byte[] DataRead(String aFilename)
		{
            return ReadSection(aFilename, new ReadSectionDelegate(ReadData));
		}

		/// <summary>
		/// Decodes the data section as UTF-8.
		/// </summary>
		public String DataReadString(String aFilename)
		{
			Byte[] data = DataRead(aFilename);
            return new UTF8Encoding().GetString(data);
		}

		public void DataWrite(String aFilename, Byte[] aData)
		{
			WriteSection(aFilename, aData, new WriteSectionDelegate(WriteData));
		}

		public void DataWrite(String aFilename, String aData)
		{
			Byte[] data = new UTF8Encoding().GetBytes(aData);
			DataWrite(aFilename, data);
		}

		#endregion


		#region afis requests

		/// <summary>
		/// The AFIS request section has size, read, write and a delete that calls the library
		/// directly.
		/// </summary>
		public int AfisRequestSize(String aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetAfisRequestSize));
		}

		public unsafe Byte[] AfisRequestRead(String aFilename)
		{
            return ReadSection(aFilename, new ReadSectionDelegate(ReadAfisRequest));
		}

		/// <summary>
		/// Decodes the AFIS request section as UTF-8.
		/// </summary>
		public String AfisRequestReadString(String aFilename)
		{
			Byte[] data = AfisRequestRead(aFilename);
            return new UTF8Encoding().GetString(data);
		}

		public void AfisRequestWrite(String aFilename, Byte[] aData)
		{
			WriteSection(aFilename, aData, new WriteSectionDelegate(WriteAfisRequest));
		}

		public void AfisRequestWrite(String aFilename, String aData)
		{
			Byte[] data = new UTF8Encoding().GetBytes(aData);
			AfisRequestWrite(aFilename, data);
		}

		/// <summary>
		/// Throws only when the library reports a negative result.
		/// </summary>
		public void AfisRequestDelete(String aFilename)
		{
			int result = DeleteAfisRequest(aFilename);
			if (result < 0) ThrowLastError();
		}

		#endregion

		#region errorlists

		/// <summary>
		/// Error lists have size, read and write, with both byte and string overloads.
		/// </summary>
		public int ErrorListSize(String aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetErrorListSize));
		}

		public unsafe Byte[] ErrorListRead(String aFilename)
		{
			return ReadSection(aFilename, new ReadSectionDelegate(ReadErrorList));
		}

		/// <summary>
		/// String read for the error list section. The name lacks the Read used by the other string
		/// readers.
		/// </summary>
		public String ErrorListString(String aFilename)
		{
			Byte[] data = ErrorListRead(aFilename);
            return new UTF8Encoding().GetString(data);
		}

		public void ErrorListWrite(String aFilename, Byte[] aData)
		{
			WriteSection(aFilename, aData, new WriteSectionDelegate(WriteErrorList));
		}

		public void ErrorListWrite(String aFilename, String aData)
		{
			Byte[] data = new UTF8Encoding().GetBytes(aData);
			ErrorListWrite(aFilename, data);
		}
		#endregion

		#region identifier section

		/// <summary>
		/// The identifier section is read-only here, since no write entry point is declared for it.
		/// </summary>
		public int IdentifierSize(string aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetIdentifierSize));
		}

		public unsafe byte[] IdentifierRead(string aFilename)
		{
			return ReadSection(aFilename, new ReadSectionDelegate(ReadIdentifier));
		}

		/// <summary>
		/// Decodes the identifier bytes as UTF-8.
		/// </summary>
		public string IdentifierString(string aFilename)
		{
			Byte[] data = IdentifierRead(aFilename);
            return new UTF8Encoding().GetString(data);
		}
		#endregion


		#region name-value section

		/// <summary>
		/// The add info section offers the full size, read and write set with string overloads.
		/// </summary>
		public int AddInfoSize(String aFilename)
		{
			return GetSectionSize(aFilename, new GetSizeDelegate(GetAddInfoSize));
		}

		public unsafe Byte[] AddInfoRead(String aFilename)
		{
            return ReadSection(aFilename, new ReadSectionDelegate(ReadAddInfo));
		}

		/// <summary>
		/// Decodes the add info section as UTF-8.
		/// </summary>
		public String AddInfoReadString(String aFilename)
		{
			Byte[] data = AddInfoRead(aFilename);
            return new UTF8Encoding().GetString(data);
		}

		public void AddInfoWrite(String aFilename, Byte[] aData)
		{
			WriteSection(aFilename, aData, new WriteSectionDelegate(WriteAddInfo));
		}

		public void AddInfoWrite(String aFilename, String aData)
		{
			Byte[] data = new UTF8Encoding().GetBytes(aData);
			AddInfoWrite(aFilename, data);
		}

		#endregion


		#region encryption and decryption methods

		/// <summary>
		/// Overloads the private extern of the same name by parameter type. The input is encoded as
		/// UTF-8 and copied into wrapper-owned memory, and the library output is copied back and
		/// decoded as UTF-8. A zero-length result returns null, not an empty string.
		/// </summary>
		public unsafe String EncryptData(string aInValue)
		{
            Byte[] data = new UTF8Encoding().GetBytes(aInValue);

			IntPtr inData = Marshal.AllocHGlobal(data.Length);
			try
			{
				Marshal.Copy(data, 0, inData, data.Length);

				IntPtr encryptedValue;
				// If returnLength is negative, the inner try throws and its finally skips freeing,
				// because the library returned no buffer. The outer finally still releases the
				// input memory.
				int returnLength = EncryptData(inData, data.Length, &encryptedValue);
				try
				{
					if (returnLength < 0) ThrowLastError();
					Byte[] newData = new byte[returnLength];
					if (returnLength > 0)
					{
						Marshal.Copy(encryptedValue, newData, 0, returnLength);
                        return new UTF8Encoding().GetString(newData);
					}
					// Reached only when the library returns 0 bytes. The empty buffer is still
					// handed back to the library first.
					return null;
				}
				finally
				{
					// Frees the library output only when the call succeeded, including when its
					// length is 0.
					if (returnLength >= 0) FreeMemory(&encryptedValue, returnLength);
				}
			}
			finally
			{
				Marshal.FreeHGlobal(inData);
			}
		}

		/// <summary>
		/// Mirror of EncryptData that calls the native decryption entry point. The same rules
		/// apply: UTF-8 in and out, null for a zero-length result, and the input is always freed.
		/// </summary>
		public unsafe String DecryptData(string aInValue)
        {


            Byte[] data = new UTF8Encoding().GetBytes(aInValue);
			IntPtr inData = Marshal.AllocHGlobal(data.Length);
			try
			{
				Marshal.Copy(data, 0, inData, data.Length);

				IntPtr decryptedValue;
				// The library stores its output buffer address in decryptedValue. That buffer has
				// to go back through FreeMemory and not FreeHGlobal.
				int returnLength = DecryptData(inData, data.Length, &decryptedValue);
				try
				{
					if (returnLength < 0) ThrowLastError();
					Byte[] newData = new byte[returnLength];
					if (returnLength > 0)
					{
						Marshal.Copy(decryptedValue, newData, 0, returnLength);
                        return new UTF8Encoding().GetString(newData);
					}
					return null;
				}
				finally
				{
					// Skips freeing on a negative result, since no output buffer exists.
					if (returnLength >= 0) FreeMemory(&decryptedValue, returnLength);
				}
			}
			finally
			{
				Marshal.FreeHGlobal(inData);
			}
		}
		#endregion

        #region auxillary methods


        /// <summary>
        /// Hands a library-allocated buffer back to the library's own heap with its length. A
        /// negative result is turned into a BRANEREXException like any other library failure.
        /// </summary>
        private unsafe void FreeMemory(IntPtr* aDataPointer, int aLength)
        {
            // A failed free throws like any other library failure. Because callers free inside
            // finally blocks, this exception can take the place of one already in flight.
            int freeResult = FreeHeapMemory(aDataPointer, aLength);
            if (freeResult < 0) ThrowLastError();
        }

		/// <summary>
		/// Always throws. The message is read from a fixed 255-byte buffer that the library fills,
		/// and it is decoded as UTF-8 up to the first zero byte.
		/// </summary>
		private void ThrowLastError()
		{
			// The error code stays 0 if GetLastError does not set it.
			int errorCode = 0;
			int size = 255;
			byte[] buffer = new byte[size];
			IntPtr p = Marshal.AllocHGlobal(buffer.Length);
			try
			{
				GetLastError(out errorCode, p);
				Marshal.Copy(p, buffer, 0, size);

			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
			System.Text.UTF8Encoding converter = new System.Text.UTF8Encoding();
			// If the buffer has no zero byte, Split returns it whole, so all 255 decoded bytes
			// become the message.
			throw new BRANEREXException(errorCode, converter.GetString(buffer).Split('\0')[0]);
		}

		/// <summary>
		/// Does nothing, because every unmanaged buffer is freed inside the method that allocated
		/// it. Wrapping the class in using is still harmless.
		/// </summary>
		public void Dispose()
		{
		}

		#endregion
	}

	#endregion type wrappers


}
