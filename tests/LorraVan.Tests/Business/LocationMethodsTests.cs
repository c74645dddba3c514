/*
 * Tests LocationMethods against real directories under a temporary folder that is unique to each
 * test instance. The constructor creates that folder and Dispose deletes it with everything
 * inside. The tests cover saving and loading location lists, the name, reference and default rules
 * for locations, and opening a location, which creates its standard folders and picks up existing
 * user folders. Folder creation, renaming, deletion and detaching are then tested on an opened
 * location.
 */
using System;
using System.IO;
using LorraVan.Business;
using Xunit;

namespace LorraVan.Tests.Business
{
    public class LocationMethodsTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps each test's directories apart from every other test's.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "loc" + Guid.NewGuid().ToString("N"));
        private readonly LocationMethods _methods = new LocationMethods();

        public LocationMethodsTests() { Directory.CreateDirectory(_root); }

        /// <summary>
        /// The recursive delete also removes the standard folders that OpenLocation created on
        /// disk.
        /// </summary>
        public void Dispose() { Directory.Delete(_root, true); }

        /// <summary>
        /// The location's directory is created first, so the location counts as valid when it is
        /// added.
        /// </summary>
        private Location NewLocation(string name, bool isDefault)
        {
            string reference = Path.Combine(_root, name);
            Directory.CreateDirectory(reference);
            return new Location { Name = name, Reference = reference, Default = isDefault };
        }

        /// <summary>
        /// Opening fills RootFolder and creates the standard folders, which the folder tests below
        /// look up by name.
        /// </summary>
        private Location OpenedLocation()
        {
            Location location = NewLocation("Main", true);
            _methods.OpenLocation(location);
            return location;
        }

        [Fact]
        public void LocationListSavesAndLoads()
        {
            var list = new LocationList();
            _methods.AddLocation(list, NewLocation("Main", true));
            _methods.AddLocation(list, NewLocation("Other", false));
            string file = Path.Combine(_root, "locations.xml");
            _methods.SaveLocationListToFile(list, file);

            LocationList loaded = _methods.GetLocationListFromFile(file);
            Assert.Equal(2, loaded.Count);
            Assert.Equal("Main", _methods.GetDefaultLocation(loaded).Name);
            // References are compared by value, because the loaded list holds new objects.
            Assert.Equal(list[1].Reference, loaded[1].Reference);

            var existing = new LocationList { new Location { Name = "Old", Reference = "x" } };
            // Loading into a list replaces what it held: "Old" is gone and only the two saved
            // locations remain, in saved order.
            _methods.LoadLocationListFromFile(existing, file);
            Assert.Equal(new[] { "Main", "Other" }, existing.ConvertAll(l => l.Name));
        }

        [Fact]
        public void LocationListWithoutDefaultIsNotSaved()
        {
            var list = new LocationList();
            _methods.AddLocation(list, NewLocation("Main", false));
            string file = Path.Combine(_root, "locations.xml");
            Assert.Equal("A default Location must be specified",
                Assert.Throws<Exception>(() => _methods.SaveLocationListToFile(list, file)).Message);
            // The default check runs before anything is written, so no file is left behind.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void LocationsAreAddedFoundValidatedAndDeleted()
        {
            var list = new LocationList();
            Location main = NewLocation("Main", true);
            _methods.AddLocation(list, main);
            // Its directory does not exist, so AddLocation marks it invalid but still adds it.
            Location missing = new Location { Name = "Gone", Reference = Path.Combine(_root, "nowhere"), Default = true };
            _methods.AddLocation(list, missing);

            Assert.False(missing.Valid);
            Assert.True(main.Valid);
            // Adding a second default clears the flag on the earlier one, so only the most
            // recently added default stays default.
            Assert.False(main.Default);
            Assert.Same(missing, _methods.GetDefaultLocation(list));
            Assert.Same(main, _methods.GetLocationByName(list, "Main"));
            Assert.Same(missing, _methods.GetLocationByReference(list, missing.Reference));
            // Lookup by location name is case-sensitive: "main" does not find "Main".
            Assert.Null(_methods.GetLocationByName(list, "main"));

            _methods.DeleteLocation(list, missing);
            Assert.Null(_methods.GetDefaultLocation(list));
            // With the default location deleted, the list has no default, and validation throws.
            Assert.Throws<Exception>(() => _methods.ValidateLocationList(list));
        }

        [Fact]
        public void DuplicateOrIncompleteLocationsAreRefused()
        {
            var list = new LocationList();
            _methods.AddLocation(list, NewLocation("Main", true));
            Assert.Equal("Location with specified name already exists",
                Assert.Throws<Exception>(() => _methods.AddLocation(list, new Location { Name = "Main", Reference = "elsewhere" })).Message);
            Assert.Equal("Location with specified reference already exists",
                Assert.Throws<Exception>(() => _methods.AddLocation(list, new Location { Name = "Second", Reference = list[0].Reference })).Message);
            Assert.Throws<Exception>(() => _methods.AddLocation(list, new Location { Name = "NoReference" }));
            Assert.Throws<ArgumentNullException>(() => _methods.AddLocation(list, null));
            // None of the refused additions changed the list.
            Assert.Single(list);
        }

        [Fact]
        public void OpeningALocationMakesItsStandardFoldersAndFindsUserFolders()
        {
            Location location = NewLocation("Main", true);
            // Archive exists before opening, to show that an unknown directory is found as a user
            // folder.
            Directory.CreateDirectory(Path.Combine(location.Reference, "Archive"));
            _methods.OpenLocation(location);

            foreach (string name in new[] { "Draft", "Outbox", "Sent Requests", "Deleted Requests", "Attachments", "Fingerprints" })
                Assert.True(Directory.Exists(Path.Combine(location.Reference, name)), name);
            // Folder lookup ignores case ("draft" finds Draft), unlike lookup by location name.
            Assert.Equal(FolderType.Draft, _methods.GetFolderByName(location.RootFolder.Folders, "draft").Type);
            Assert.Equal(FolderType.User, _methods.GetFolderByName(location.RootFolder.Folders, "Archive").Type);

            Directory.CreateDirectory(Path.Combine(location.Reference, "Draft", "Later"));
            Folder draft = _methods.GetFolderByName(location.RootFolder.Folders, "Draft");
            // RefreshFolder rereads the directory, so the subfolder created after opening appears.
            _methods.RefreshFolder(draft, false);
            Assert.NotNull(_methods.GetFolderByName(draft.Folders, "Later"));
            _methods.RefreshLocation(location, true);
            // The count of 7 is the six standard folders plus Archive.
            Assert.Equal(7, location.RootFolder.Folders.Count);
            _methods.CloseLocation(location);

            Location gone = new Location { Name = "Gone", Reference = Path.Combine(_root, "nowhere") };
            _methods.OpenLocation(gone);
            // Opening a location whose directory is missing does not throw; it just leaves the
            // root with no folders.
            Assert.Empty(gone.RootFolder.Folders);
        }

        [Fact]
        public void FoldersAreCreatedWithTheirFullPath()
        {
            Location location = OpenedLocation();
            Folder draft = _methods.GetFolderByName(location.RootFolder.Folders, "Draft");
            var mine = new Folder { Name = "Mine" };
            // AddFolder under Draft creates the directory on disk, makes it a user folder, and
            // gives it the parent's location.
            _methods.AddFolder(draft, mine);

            string path = _methods.GetFolderFullPath(mine);
            Assert.Equal(Path.Combine(location.Reference, "Draft", "Mine"), path);
            Assert.True(Directory.Exists(path));
            Assert.Equal(FolderType.User, mine.Type);
            Assert.Same(location, mine.Location);

            // This overload takes a location and adds the folder at its root.
            _methods.AddFolder(location, new Folder { Name = "Top" });
            Assert.True(Directory.Exists(Path.Combine(location.Reference, "Top")));
        }

        [Fact]
        public void FolderNamesMustBeGivenAndUnique()
        {
            Location location = OpenedLocation();
            Assert.Equal("Folder with the specified name already exists",
                Assert.Throws<Exception>(() => _methods.AddFolder(location, new Folder { Name = "OUTBOX" })).Message);
            Assert.Equal("Folder name cannot be empty",
                Assert.Throws<Exception>(() => _methods.AddFolder(location, new Folder { Name = "" })).Message);
            Assert.Throws<ArgumentNullException>(() => _methods.ValidateFolder(null));
        }

        [Fact]
        public void FolderIsRenamedOnDisk()
        {
            Location location = OpenedLocation();
            var mine = new Folder { Name = "Mine" };
            _methods.AddFolder(location, mine);

            // RenameFolder moves the directory and returns its new full path.
            string renamed = _methods.RenameFolder(mine, "Yours");
            Assert.True(Directory.Exists(renamed));
            Assert.True(Directory.Exists(Path.Combine(location.Reference, "Yours")));
            Assert.False(Directory.Exists(Path.Combine(location.Reference, "Mine")));
        }

        [Fact]
        public void OnlyUserFoldersAreDeletedAndRemoveOnlyDetaches()
        {
            Location location = OpenedLocation();
            var mine = new Folder { Name = "Mine" };
            _methods.AddFolder(location, mine);
            // Deleting a user folder removes both the directory and its entry in the folder tree.
            _methods.DeleteFolder(mine);
            Assert.False(Directory.Exists(Path.Combine(location.Reference, "Mine")));
            Assert.Null(_methods.GetFolderByName(location.RootFolder.Folders, "Mine"));

            Folder draft = _methods.GetFolderByName(location.RootFolder.Folders, "Draft");
            Assert.Equal("Folder is required and cannot be deleted.",
                Assert.Throws<Exception>(() => _methods.DeleteFolder(draft)).Message);
            Assert.True(Directory.Exists(Path.Combine(location.Reference, "Draft")));

            // RemoveFolder only takes the folder out of the tree; its directory stays on disk.
            _methods.RemoveFolder(location.RootFolder, draft);
            Assert.Null(_methods.GetFolderByName(location.RootFolder.Folders, "Draft"));
            Assert.True(Directory.Exists(Path.Combine(location.Reference, "Draft")));
        }
    }
}
