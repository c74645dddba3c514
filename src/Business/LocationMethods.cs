using System;
using System.IO;
using System.Collections.Generic;

namespace LorraVan.Business
{
    public class LocationMethods
    {
        private LocationData _locationData = new LocationData();

        /// <param name="aLocationList">Location List to save</param>
        /// <param name="aFileName">Name of the file to save to</param>
        public void SaveLocationListToFile(LocationList aLocationList, String aFileName)
        {
            if (aLocationList == null) throw new ArgumentNullException("aLocationList");
            if (String.IsNullOrEmpty(aFileName)) throw new ArgumentNullException("aFileName");

            // Validation runs before the data layer writes, so a list with no default location or
            // an empty name or reference is never saved. Check failures throw before anything
            // reaches the file.
            ValidateLocationList(aLocationList);
            _locationData.SaveLocationListToFile(aLocationList, aFileName);
        }

        public LocationList GetLocationListFromFile(String aFileName)
        {
            return _locationData.GetLocationListFromFile(aFileName);
        }

        public void LoadLocationListFromFile(LocationList aLocationList, String aFileName)
        {
            _locationData.LoadLocationListFromFile(aLocationList,aFileName);
        }

        public void ValidateLocationList(LocationList aLocationList)
        {           
            foreach (Location lLocation in aLocationList)
                ValidateLocation(lLocation);                

            // With several locations flagged Default, the first one in list order counts as the
            // default.
            if (GetDefaultLocation(aLocationList) == null)
                throw new Exception("A default Location must be specified");
        }

        /// <summary>
        /// Adds a location to the locations.
        /// </summary>
        /// <param name="aLocationList"></param>
        /// <param name="aLocation"></param>
        public void AddLocation(LocationList aLocationList, Location aLocation)
        {
            if (aLocationList == null) throw new ArgumentNullException("aLocationList");
            if (aLocation == null) throw new ArgumentNullException("aLocation");

            // ValidateLocation also sets Valid, so a File location whose directory is missing is
            // still added, only marked invalid.
            ValidateLocation(aLocation);

            if (GetLocationByName(aLocationList, aLocation.Name) != null)
                throw new Exception("Location with specified name already exists");

            if (GetLocationByReference(aLocationList, aLocation.Reference) != null)
                throw new Exception("Location with specified reference already exists");

            // Clearing the other flags before the add leaves at most one default when the new
            // location claims it. A non-default addition leaves the existing flags as they are.
            if(aLocation.Default) // specify this location as the default..//
                foreach(Location lLocation in aLocationList)
                {
                    lLocation.Default = false;
                }

            aLocationList.Add(aLocation);
        }

        /// <summary>
        /// Deletes a location from the location list.
        /// </summary>
        /// <param name="aLocationList">The list of locations that this folder will be deleted from</param>
        /// <param name="aLocation">The location to be deleted from the list</param>
        public void DeleteLocation(LocationList aLocationList, Location aLocation)
        {
            aLocationList.Remove(aLocation);
        }

        /// <summary>
        /// Gets a location by name from the specified location list.
        /// </summary>
        /// <param name="aLocationList">List of locations to search within</param>
        /// <param name="aName">The name of the location to be retrieved</param>
        /// <returns>The located location.. null if no matching location was retrieved</returns>
        public Location GetLocationByName(LocationList aLocationList, String aName)
        {
            foreach (Location lLocation in aLocationList)
            {
                // Name matching here is case-sensitive and ordinal, unlike GetFolderByName. A
                // location with a null Name throws here.
                if (lLocation.Name.Equals(aName))
                {
                    return lLocation;
                }
            }

            return null;
        }

        public Location GetLocationByReference(LocationList aLocationList, String aReference)
        {
            foreach (Location lLocation in aLocationList)
            {
                if (lLocation.Reference.Equals(aReference))
                {
                    return lLocation;
                }
            }

            return null;
        }


        /// <summary>
        /// Retreives the default location from the specified Location List.
        /// </summary>
        /// <param name="aLocationList">List of locations to search within</param>
        /// <returns>The default location.. null if no default location was retrieved</returns>
        public Location GetDefaultLocation(LocationList aLocationList)
        {
            foreach (Location lLocation in aLocationList)
            {
                if (lLocation.Default)
                {
                    return lLocation;
                }
            }

            return null;
        }

        public void ValidateLocation(Location aLocation)
        {
            if(aLocation == null)
                throw new ArgumentNullException("aLocation");

            if (String.IsNullOrEmpty(aLocation.Name)) throw new Exception("Location.Name cannot be empty");
            if (String.IsNullOrEmpty(aLocation.Reference)) throw new Exception("Location.Reference cannot be empty");

            // Valid is reset on each call. Only File locations are checked against the disk, and
            // any other type always ends up valid.
            aLocation.Valid = true;

            if (aLocation.Type == LocationType.File)
                if (!Directory.Exists(aLocation.Reference))
                    aLocation.Valid = false;            
        }

        public void OpenLocation(Location aLocation)
        {
            ValidateLocation(aLocation);

            // An invalid location is skipped without an error, and neither the open nor the
            // refresh happens.
            if (aLocation.Valid)
            {
                if (aLocation.Type == LocationType.File)
                {
                    _locationData.OpenFileLocation(aLocation);
                }
                else
                {
                    _locationData.OpenDBLocation(aLocation);
                }

                // The refresh follows the open, so the data layer reads folders from a location
                // that is already open.
                RefreshLocation(aLocation, true);
            }
        }

        public void CloseLocation(Location aLocation)
        {
            // Only MSSQL locations hold anything the data layer must close. File locations need
            // nothing here.
            if (aLocation.Type == LocationType.MSSQL)
            {
                _locationData.CloseDBLocation(aLocation);
            }
        }

        /// <summary>
        /// Refresh the location and all sub folders and files to the location's root,
        /// and optionally the subfolders and their files
        /// </summary>
        /// <param name="aLocation">Location to refresh the files of</param>
        /// <param name="aRecurse">Specify whether to recurse folders</param>
        public void RefreshLocation(Location aLocation, Boolean aRecurse)
        {
            RefreshFolder(aLocation.RootFolder, aRecurse);
        }

        public void AddFolder(Location aLocation, Folder aFolder)
        {
            AddFolder(aLocation.RootFolder, aFolder);
        }

        public void AddFolder(Folder aParentFolder, Folder aFolder)
        {
            if (aParentFolder == null) throw new ArgumentNullException("aParentFolder");
            if (aFolder == null) throw new ArgumentNullException("aFolder");
            if (GetFolderByName(aParentFolder.Folders, aFolder.Name) != null)
                throw new Exception("Folder with the specified name already exists");

            ValidateFolder(aFolder);

            aFolder.ParentFolder = aParentFolder;
            // A child always takes its parent's Location, whatever it was built with.
            aFolder.Location = aParentFolder.Location;

            // Unknown means the type was never set. Such folders become User folders, the only
            // type DeleteFolder accepts.
            if (aFolder.Type == FolderType.Unknown)
            {
                aFolder.Type = FolderType.User;
            }

            // The folder joins the in-memory tree before CreateFolder runs. If creation fails, the
            // tree already holds it.
            aParentFolder.Folders.Add(aFolder);

            _locationData.CreateFolder(aFolder);
        }

        public void RemoveFolder(Folder aParentFolder, Folder aFolder)
        {
            aParentFolder.Folders.Remove(aFolder);
        }

        public String RenameFolder(Folder aFolder, String aNewName)
        {
            return new LocationData().RenameFolder(aFolder, aNewName);
        }

        public void ValidateFolder(Folder aFolder)
        {
            if(aFolder == null) throw new ArgumentNullException("aFolder");
            if (String.IsNullOrEmpty(aFolder.Name)) throw new Exception("Folder name cannot be empty");
        }

        public void DeleteFolder(Folder aFolder)
        {
            ValidateFolder(aFolder);

            // Root and the standard folders made by RefreshFolder can never be deleted. Only User
            // folders can.
            if (aFolder.Type != FolderType.User) throw new Exception("Folder is required and cannot be deleted.");

            // Storage is deleted first. The tree entry is removed only if that succeeds, so a
            // failed delete leaves the folder listed.
            _locationData.DeleteFolder(aFolder);
            aFolder.ParentFolder.Folders.Remove(aFolder);
        }

        /// <summary>
        /// Refreshes a folder of all it's existing or new(since last refresh) sub folders
        /// </summary>
        /// <param name="aFolder">The folder to be refreshed</param>
        /// <param name="aRecurse">Whether or not to recurse refreshing of sub-folders</param>
        public void RefreshFolder(Folder aFolder, Boolean aRecurse)
        {            
            //If this folder is the root folder then we are checking to see if all default system special folders exist..
            if (aFolder.Type == FolderType.Root)
            {
                // Each standard folder is looked up by name without regard to case. A folder that
                // already exists under that name has its type forced to the standard one, so it
                // becomes undeletable.
                Folder lFldr = GetFolderByName(aFolder.Folders, "Draft");
                if (lFldr == null)
                {
                    lFldr = new Folder("Draft", FolderType.Draft, aFolder.Location, aFolder);
                    AddFolder(aFolder, lFldr);
                }
                lFldr.Type = FolderType.Draft;

                lFldr = GetFolderByName(aFolder.Folders, "Outbox");
                if (lFldr == null)
                {
                    lFldr = new Folder("Outbox", FolderType.Outbox, aFolder.Location, aFolder);
                    AddFolder(aFolder, lFldr);
                }
                lFldr.Type = FolderType.Outbox;

                lFldr = GetFolderByName(aFolder.Folders, "Sent Requests");
                if (lFldr == null)
                {
                    lFldr = new Folder("Sent Requests", FolderType.Sent, aFolder.Location, aFolder);
                    AddFolder(aFolder, lFldr);
                }
                lFldr.Type = FolderType.Sent;

                lFldr = GetFolderByName(aFolder.Folders, "Deleted Requests");
                if (lFldr == null)
                {
                    lFldr = new Folder("Deleted Requests", FolderType.DeletedItems, aFolder.Location, aFolder);
                    AddFolder(aFolder, lFldr);
                }
                lFldr.Type = FolderType.DeletedItems;

                lFldr = GetFolderByName(aFolder.Folders, "Attachments");
                if (lFldr == null)
                {
                    lFldr = new Folder("Attachments", FolderType.Attachments, aFolder.Location, aFolder);
                    AddFolder(aFolder, lFldr);
                }
                lFldr.Type = FolderType.Attachments;

                lFldr = GetFolderByName(aFolder.Folders, "Fingerprints");
                if (lFldr == null)
                {
                    lFldr = new Folder("Fingerprints", FolderType.FingerPrints, aFolder.Location, aFolder);
                    AddFolder(aFolder, lFldr);
                }
                lFldr.Type = FolderType.FingerPrints;
            }

            //Make sure the folder list is up to date..
            FolderList lDirectories = _locationData.GetFolders(aFolder);

            // Folders found in storage that the tree lacks are attached as User folders. Tree
            // entries with no counterpart in storage are not removed here.
            foreach (Folder lFolder in lDirectories)
            {
                if (GetFolderByName(aFolder.Folders, lFolder.Name) == null)
                {
                    lFolder.Type = FolderType.User;
                    AddFolder(aFolder, lFolder);
                }
            }

            if (aRecurse)
            {
                // Recursion covers the standard folders just added as well, so their storage
                // contents are picked up too.
                foreach (Folder lFolder in aFolder.Folders)
                {
                    RefreshFolder(lFolder, true);
                }
            }

        }

        /// <summary>
        /// Finds an internal .net Folder by a supplied name. Returns null if not found.
        /// </summary>
        /// <param name="aFolderList"></param>
        /// <param name="aName"></param>
        /// <returns></returns>
        public Folder GetFolderByName(FolderList aFolderList, String aName)
        {
            foreach (Folder lFolder in aFolderList)
            {
                // The match ignores case, so "draft" and "Draft" count as one folder. A null aName
                // or folder Name throws.
                if (lFolder.Name.ToLower().Equals(aName.ToLower()))
                {
                    return lFolder;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the full path of a folder
        /// </summary>
        /// <param name="aDestinationFolder">Destination folder you would like to save too.</param>
        public String GetFolderFullPath(Folder aDestinationFolder)
        {            
            Folder lCurrentFolder = aDestinationFolder.ParentFolder;
            String lResult = aDestinationFolder.Name;

            // The walk climbs ParentFolder up to the root, and the root's own Name goes into the
            // path. For example, a location at C:\Data with root "Root" and a child "Draft" gives
            // C:\Data\Root\Draft.
            while (lCurrentFolder != null)
            {
                lResult = Path.Combine(lCurrentFolder.Name, lResult);
                lCurrentFolder = lCurrentFolder.ParentFolder;
            }

            lResult = Path.Combine(aDestinationFolder.Location.Reference, lResult);

            return lResult;                
        }
    }
}
