/*
 * Gives each test class its own temporary folder, with a Location opened on it, helpers to find
 * its standard folders, and a way to write small input files. As an xUnit class fixture, it is
 * built once per test class, shared by all tests in that class, and disposed after them. Dispose
 * removes the whole folder tree, including anything the tests left behind.
 */
using System;
using System.IO;
using LorraVan.Business;
using Weltadex.PCV.Business.AFIS;

namespace LorraVan.Tests.Native
{
    /// <summary>A file Location opened on a temporary folder (with its standard folders), deleted afterwards.</summary>
    public sealed class TempLocation : IDisposable
    {
        /// <summary>
        /// The folder name is "lv-" plus 32 hex digits under the system temp path, so parallel
        /// classes never share a folder.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "lv-" + Guid.NewGuid().ToString("N"));
        public readonly Location Location;

        public TempLocation()
        {
            Directory.CreateDirectory(Dir);
            Location = new Location { Name = "Test", Reference = Dir, Default = true };
            // OpenLocation fills RootFolder.Folders, and both Folder and PathOf rely on it having
            // run.
            new LocationMethods().OpenLocation(Location);
        }

        public Folder Folder(FolderType aType)
        {
            // Find returns the first folder of that type, or null if the location has none.
            return Location.RootFolder.Folders.Find(f => f.Type == aType);
        }

        public string PathOf(FolderType aType)
        {
            return new LocationMethods().GetFolderFullPath(Folder(aType));
        }

        /// <summary>
        /// Writes the text into the fixture folder, replacing any file of that name, and returns
        /// the full path.
        /// </summary>
        public string File(string aName, string aText)
        {
            string vPath = Path.Combine(Dir, aName);
            System.IO.File.WriteAllText(vPath, aText);
            return vPath;
        }

        /// <summary>A new AFIS request for Ann aSurname with its required fields, on this location.</summary>
        public AFISRequest NewAfisRequest(string aSurname)
        {
            // The request comes from New() and gets its name, identifier and this Location before
            // it is filed or captured.
            AFISRequest vRequest = new AfisRequestMethods().New();
            vRequest.FirstNames = "Ann";
            vRequest.Surname = aSurname;
            vRequest.Identifier = "8001015009087";
            vRequest.Location = Location;
            return vRequest;
        }

        public void Dispose()
        {
            // The recursive delete also removes request files, working copies and exports the
            // tests left behind.
            Directory.Delete(Dir, true);
        }
    }
}
