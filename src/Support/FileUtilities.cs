/*
 * Waits for a file to become usable, either by retrying an open until it succeeds or by polling
 * its size until it stops changing.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;

namespace LorraVan.Support
{
	public class FileUtilities
	{
		public static void WaitForFile(string aFileName, int aWaitTime)
		{
			int waitTimeCount = 0;

			// Only sleeps are counted. With aWaitTime 200 there are sleeps at counts 0, 50, 100
			// and 150, so five open attempts run before the last error is rethrown.
			while (true)
			{
				try
				{
					// Opening for read/write while sharing only reading fails as long as another
					// handle holds the file in a conflicting mode.
					FileStream tmpFileStream = new FileStream(aFileName,
						FileMode.Open,
						FileAccess.ReadWrite,
						FileShare.Read);

					tmpFileStream.Close();
				}
				catch (FileNotFoundException)
				{
					if (waitTimeCount  < aWaitTime)
					{
						Thread.Sleep(50);
						waitTimeCount += 50;
						continue;
					}
					else
					{
						throw;
					}
				}
				catch (IOException)
				{
					if (waitTimeCount  < aWaitTime)
					{
						Thread.Sleep(50);
						waitTimeCount += 50;
						continue;
					}
					else
					{
						throw;
					}
				}
				catch (Exception)
				{
					// Other errors, such as denied access, are rethrown without waiting.
					throw;
				}

				break;
			}
		}

		// Waits for file to be written.
		public static void WaitForFile1(string aFileName)
		{
			if (!File.Exists(aFileName)) return;
			FileInfo tmpFileInfo = new FileInfo(aFileName);
			long tmpFileSize = tmpFileInfo.Length;
			long tmpFileSize2 = 0;
			
			while(true)
			{
				try
				{
					tmpFileInfo = new FileInfo(aFileName);
					tmpFileSize = tmpFileInfo.Length;
					
					// Two sizes taken 500 ms apart that match end the wait, so a writer that
					// pauses longer than that also ends it.
					Thread.Sleep(500);

					tmpFileInfo = new FileInfo(aFileName);
					tmpFileSize2 = tmpFileInfo.Length;
					
					if(tmpFileSize2 == tmpFileSize)
						break;						
				}
				catch(Exception)
				{
					Debug.WriteLine("Heeelloooooooooooo");
					// If the file is gone after a failure, the wait ends; otherwise the loop tries
					// again.
					if (!File.Exists(aFileName)) return;
				}
			}
		}

		// Log file stuff

		private static object _logDebugObject = new object();
		private static string _logFileName = null;

		private static string LogFileName
		{
			get
			{
				if (_logFileName == null)
				{ 
					_logFileName = "c:\\Debug" + DateTime.Now.ToString("yyyyMMddhhmmssfffff") + ".txt";
				}
				return _logFileName;
			}
		}

		public static void LogDebug(string aString)
		{
		}

		public static void LogTofile(string aString)
		{
			return ;
		}
	}
}
