/*
 * Describes a storage location and also holds its runtime state. Name, Default, Reference and Type
 * are persisted as XML elements. The root folder, credentials and validity flag are marked both
 * XmlIgnore and NonSerialized, so neither XmlSerializer nor binary serialization writes them, and
 * they must be set again after loading. The constructor builds an empty root folder that points
 * back to this location.
 */
using System;



using System.Xml.Serialization;
using System.Collections.Generic;

namespace LorraVan.Business
{
    /// <summary>
    /// Class that represents a lorravan location, e.g. local file system or a network folder
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Location")]
    public class Location
    {

        #region Private Members

        private string _name = null;

        private bool _default = false;

        /// <summary>
        /// NonSerialized only affects binary serialization. The matching property also carries
        /// XmlIgnore, so XML output skips this field too.
        /// </summary>
        [NonSerialized]
        private bool _valid = false;

        [NonSerialized]
        private Folder _rootFolder = null;

        private string _reference = null;

        private LocationType _type = LocationType.File;

        [NonSerialized]
        private string _userName = null;

        /// <summary>
        /// Kept only in memory and left out of both serialized forms, so credentials never travel
        /// with the stored location.
        /// </summary>
        [NonSerialized]
        private string _password = null;

        #endregion

        #region Construction

        /// <summary>
        /// XmlSerializer runs this constructor, so a location read from XML gets a fresh empty root
        /// folder. Binary deserialization does not run constructors, so _rootFolder stays null in
        /// that case.
        /// </summary>
        public Location()
        {
            // Passing this ties the root folder to its owning location; the folder has an empty
            // name and the Root type.
            _rootFolder = new Folder("", FolderType.Root, this, null);
        }
        #endregion

        #region Public Properties
        [XmlElementAttribute("Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlIgnore]
        public Folder RootFolder
        {
            get { return _rootFolder; }
            set { _rootFolder = value; }
        }

        [XmlElementAttribute("Default")]
        public bool Default
        {
            get { return _default; }
            set { _default = value; }
        }

        [XmlElementAttribute("Reference")]
        public string Reference
        {
            get { return _reference; }
            set { _reference = value; }
        }

        /// <summary>
        /// Type of the element. This element can be any of the values in the LocationType enumerator
        /// </summary>
        [XmlElementAttribute("Type")]
        public LocationType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [XmlIgnore]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        [XmlIgnore]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        [XmlIgnore]
        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        #endregion
    }

    [Serializable]
    [XmlRootAttribute("LocationList")]
    public class LocationList : List<Location>
    {
        public LocationList()
            : base()
        {
        }
    }

}
