using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using LorraVan.Support;
using LorraVan.Support.Extensions;
using Xunit;

namespace LorraVan.Tests.Support
{
    public enum Shade
    {
        [Description("Light grey")]
        Light,
        Dark
    }

    public class Holder
    {
        public List<string> Tags = new List<string>();
        public string Name { get; set; }
        public int Size { get; set; }
    }

    public class UtilitiesTests
    {
        [Fact]
        public void EnumDescriptionFallsBackToName()
        {
            Assert.Equal("Light grey", EnumUtilities.GetEnumDesc(Shade.Light));
            Assert.Equal("Dark", EnumUtilities.GetEnumDesc(Shade.Dark));
        }

        [Fact]
        public void WaitForFileWaitsUntilTheFileIsFreeAndGivesUpOnAMissingOne()
        {
            string file = Path.GetTempFileName();
            try
            {
                var holder = new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                new Thread(() => { Thread.Sleep(300); holder.Close(); }).Start();
                var waited = Stopwatch.StartNew();
                FileUtilities.WaitForFile(file, 5000);
                Assert.InRange(waited.ElapsedMilliseconds, 250, 4000);
            }
            finally
            {
                File.Delete(file);
            }
            Assert.Throws<FileNotFoundException>(() => FileUtilities.WaitForFile(file, 100));
        }

        [Fact]
        public void AssemblySettingsReadTheAssemblysOwnConfig()
        {
            var settings = new AssemblySettings(typeof(UtilitiesTests).Assembly);
            Assert.Equal("from the test assembly", settings["SupportCheck"]);
            Assert.Equal("", settings["NoSuchKey"]);
            Assert.Null(AssemblySettings.GetConfig(typeof(EnumUtilities).Assembly));
        }

        [Fact]
        public void ObjectsAndListsCloneCopyAndFormat()
        {
            var source = new Holder { Name = "first", Size = 2 };
            source.Tags.Add("a");
            var clone = (Holder)source.DeepClone();
            Assert.Equal("first", clone.Name);
            Assert.Equal(2, clone.Size);
            Assert.NotSame(source.Tags, clone.Tags);
            Assert.Equal(new[] { "a" }, clone.Tags);

            var target = new Holder();
            target.Assign(source);
            Assert.Equal("first", target.Name);

            IList<Holder> list = new List<Holder> { source };
            IList<Holder> copy = list.DeepClone();
            Assert.NotSame(source, copy[0]);
            Assert.Equal("first", copy[0].Name);
            IList<Holder> assigned = new List<Holder> { new Holder() };
            assigned.Assign(list);
            Assert.Equal("first", Assert.Single(assigned).Name);

            IList<string> lines = new List<string> { "one", "two" };
            string nl = Environment.NewLine;
            Assert.Equal("one" + nl + nl + "two" + nl + nl, lines.ToFormattedString());
        }
    }
}
