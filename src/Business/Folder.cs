using System;

namespace LorraVan.Business
{
    /// <summary>
    /// A folder of a location's tree. Its path is its own Name after the names of its ParentFolder
    /// chain, under the Location's Reference; the root folder has an empty name and no parent.
    /// The tree is kept in memory only (Location.RootFolder is not serialized).
    /// </summary>
    public class Folder
    {
        #region Private Members

        private string _name = null;
        private FolderType _type = FolderType.Unknown;
        private Location _location = null;
        private Folder _parentFolder = null;
        private FolderList _folders = new FolderList();

        #endregion

        #region Construction

        public Folder()
        {
        }

        public Folder(string aName, FolderType aType, Location aLocation, Folder aParentFolder)
        {
            _name = aName;
            _type = aType;
            _location = aLocation;
            _parentFolder = aParentFolder;
        }

        #endregion

        #region Public Properties

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public FolderType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public Location Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public Folder ParentFolder
        {
            get { return _parentFolder; }
            set { _parentFolder = value; }
        }

        /// <summary>
        /// The sub-folders; starts empty.
        /// </summary>
        public FolderList Folders
        {
            get { return _folders; }
            set { _folders = value; }
        }

        #endregion
    }
}
