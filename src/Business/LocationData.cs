/*
 * Manages storage locations and their folders on the local file system. Location lists are read
 * from and written to XML files through XmlUtilities, and a loaded list can be copied into an
 * existing list instance. Each folder operation first rebuilds an absolute path by walking the
 * folder's ParentFolder chain up to its root and prefixing the owning Location's Reference, then
 * creates, renames, deletes or lists that directory. CreateFileFolder, RenameFolder,
 * DeleteFileFolder and GetFolders each repeat this path-building loop, so a change to how paths
 * are formed must be made in all four.
 */
using System;
using System.IO;
using LorraVan.Support;

namespace LorraVan.Business
{
	internal class LocationData
	{
		#region LOCAL METHODS

		public LocationList GetLocationListFromFile(string aFileName)
		{
			return XmlUtilities.LoadFromFile(aFileName, typeof(LocationList)) as LocationList;
		}

		public void LoadLocationListFromFile(LocationList aLocationList, string aFileName)
		{
			// The file is read before the target is cleared, so if loading throws, the caller's
			// list keeps its old contents. Copying into the passed list keeps the same instance
			// for any code that already holds it.
			LocationList vLocationList = this.GetLocationListFromFile(aFileName);

			aLocationList.Clear();

			foreach (Location loc in vLocationList)
			{
				aLocationList.Add(loc);
			}
		}

		public void SaveLocationListToFile(LocationList aLocationList, string aFileName)
		{
			XmlUtilities.SaveToFile(aLocationList, typeof(LocationList), aFileName);
		}

		public void OpenFileLocation(Location aLocation)
		{
			if (!Directory.Exists(aLocation.Reference))
				throw new Exception("Could not open specified Location");
		}

		public void OpenDBLocation(Location aLocation)
		{
			throw new NotImplementedException();
		}

		public void CloseDBLocation(Location aLocation)
		{
			throw new NotImplementedException();
		}

		public void CreateFolder(Folder aFolder)
		{
			if (aFolder.Location.Type == LocationType.File)
			{
				this.CreateFileFolder(aFolder);
			}
			else
			{
				throw new NotImplementedException();
			}
		}

		public void CreateFileFolder(Folder aFolder)
		{
			string vPath = aFolder.Name;

			// Each step puts the parent's name in front. Folder B under A, in a location
			// referenced as C:\Root, becomes B, then A\B, then C:\Root\A\B.
			for (Folder f = aFolder.ParentFolder; f != null; f = f.ParentFolder)
			{
				vPath = Path.Combine(f.Name, vPath);
			}

			vPath = Path.Combine(aFolder.Location.Reference, vPath);

			Directory.CreateDirectory(vPath);
		}

		public string RenameFolder(Folder aFolder, string aNewName)
		{
			if (aFolder.Location.Type == LocationType.File)
			{
				string vPath = aFolder.Name;
				for (Folder f = aFolder.ParentFolder; f != null; f = f.ParentFolder)
				{
					vPath = Path.Combine(f.Name, vPath);
				}

				vPath = Path.Combine(aFolder.Location.Reference, vPath);
				// The new path keeps the parent directory and replaces only the last segment.
				// Directory.Move throws if that target already exists.
				string vRetPath = Path.GetDirectoryName(vPath) + @"\" + aNewName;

				Directory.Move(vPath, vRetPath);
				return vRetPath;
			}
			else
			{
				throw new NotImplementedException();
			}
		}

		public void DeleteFolder(Folder aFolder)
		{
			if (aFolder.Location.Type == LocationType.File)
			{
				this.DeleteFileFolder(aFolder);
			}
			else
			{
				throw new NotImplementedException();
			}
		}

		public void DeleteFileFolder(Folder aFolder)
		{
			string vPath = aFolder.Name;

			for (Folder f = aFolder.ParentFolder; f != null; f = f.ParentFolder)
			{
				vPath = Path.Combine(f.Name, vPath);
			}

			vPath = Path.Combine(aFolder.Location.Reference, vPath);

			// Without the recursive flag, Directory.Delete throws if the directory still contains
			// files or subfolders.
			Directory.Delete(vPath);
		}

		public FolderList GetFolders(Folder aFolder)
		{
			string vPath = aFolder.Name;

			for (Folder f = aFolder.ParentFolder; f != null; f = f.ParentFolder)
			{
				vPath = Path.Combine(f.Name, vPath);
			}

			vPath = Path.Combine(aFolder.Location.Reference, vPath);

			string[] vDirList = Directory.GetDirectories(vPath);

			FolderList vFolderList = new FolderList();

			foreach (string vDirectory in vDirList)
			{
				Folder f = new Folder();
				// Only Name is set on each returned Folder; ParentFolder and Location are not set
				// here.
				f.Name = Path.GetFileName(vDirectory);

				vFolderList.Add(f);
			}

			return vFolderList;
		}

		#endregion LOCAL METHODS
	}
}
