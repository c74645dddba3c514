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
    /// <summary>
    /// Tests the Support helpers: enum descriptions, waiting on a locked or missing file, reading
    /// an assembly's own config, and DeepClone, Assign and ToFormattedString on objects and lists.
    /// Shade, Holder and Rich are the types tested: Holder pairs a list field with plain
    /// properties, and Rich mixes fields and properties, null and filled lists, an array,
    /// dictionaries and a get-only property, to show which members DeepClone and Assign carry over.
    /// Each test stands alone and shares no state with the others.
    /// </summary>
    public enum Shade
    {
        [Description("Light grey")]
        Light,
        Dark
    }

    public class Holder
    {
        /// <summary>
        /// Initialized, so a new Holder starts with an empty list rather than null.
        /// </summary>
        public List<string> Tags = new List<string>();
        public string Name { get; set; }
        public int Size { get; set; }
    }

    public class Rich
    {
        public string Note;
        /// <summary>
        /// Left null, to check that a null list field clones as null.
        /// </summary>
        public List<string> Missing;
        public string[] Words;
        public List<int> Numbers = new List<int>();
        public Dictionary<string, int> Counts = new Dictionary<string, int>();
        public List<int> Scores { get; set; } = new List<int>();
        public List<int> Absent { get; set; }
        public Dictionary<string, int> Map { get; set; } = new Dictionary<string, int>();
        /// <summary>
        /// A get-only property among the members that DeepClone and Assign go through below.
        /// </summary>
        public string Label { get { return "fixed"; } }
    }

    public class UtilitiesTests
    {
        [Fact]
        public void EnumDescriptionFallsBackToName()
        {
            // A value with no Description gives its name, and 5, which matches no member, gives
            // its number as text.
            Assert.Equal("Light grey", EnumUtilities.GetEnumDesc(Shade.Light));
            Assert.Equal("Dark", EnumUtilities.GetEnumDesc(Shade.Dark));
            Assert.Equal("5", EnumUtilities.GetEnumDesc((Shade)5));
        }

        [Fact]
        public void WaitForFileWaitsUntilTheFileIsFreeAndGivesUpOnAMissingOne()
        {
            string file = Path.GetTempFileName();
            try
            {
                // FileShare.None locks the file; a thread closes it after 300 ms, so WaitForFile
                // should return after roughly that long, well inside its 5000 ms limit.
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
            // The file is gone by now, so WaitForFile throws FileNotFoundException instead of
            // waiting out its 100 ms.
            Assert.Throws<FileNotFoundException>(() => FileUtilities.WaitForFile(file, 100));

            File.WriteAllText(file, "written");
            // WaitForFile1 takes no time limit, so it runs on a background thread; deleting the
            // file must end it within 5 s, and IsBackground keeps a stuck watcher from holding the
            // process open.
            var watcher = new Thread(() => FileUtilities.WaitForFile1(file)) { IsBackground = true };
            watcher.Start();
            Thread.Sleep(200);
            File.Delete(file);
            Assert.True(watcher.Join(5000), "WaitForFile1 kept polling a deleted file.");
        }

        [Fact]
        public void AssemblySettingsReadTheAssemblysOwnConfig()
        {
            var settings = new AssemblySettings(typeof(UtilitiesTests).Assembly);
            Assert.Equal("from the test assembly", settings["SupportCheck"]);
            // An unknown key gives an empty string, not null, and GetConfig gives null for the
            // Support assembly.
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
            // The clone gets its own Tags list with the same contents, not the source's list.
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
            // Assigning a one-item list over a list holding one blank Holder leaves a single entry
            // with the source's name, so the target's items are replaced rather than added to.
            assigned.Assign(list);
            Assert.Equal("first", Assert.Single(assigned).Name);

            Assert.Equal(new[] { "x" }, new List<string> { "x" }.DeepClone());
            Assert.Equal(new[] { 7 }, new List<int> { 7 }.DeepClone());

            IList<string> lines = new List<string> { "one", "two" };
            string nl = Environment.NewLine;
            // Each item is followed by two newlines: ["one", "two"] gives one, NL, NL, two, NL,
            // NL.
            Assert.Equal("one" + nl + nl + "two" + nl + nl, lines.ToFormattedString());
        }

        [Fact]
        public void DeepCloneKeepsNullsValuesArraysAndDictionaries()
        {
            var source = new Rich { Words = new[] { "a", "b" } };
            source.Numbers.Add(3);
            source.Counts["k"] = 4;
            source.Scores.Add(5);
            source.Map["m"] = 6;
            var clone = (Rich)source.DeepClone();
            // Null members stay null in the clone, whether field or property.
            Assert.Equal(new object[] { null, null, null }, new object[] { clone.Note, clone.Missing, clone.Absent });
            Assert.Equal(new[] { "a", "b" }, clone.Words);
            Assert.Equal(new[] { 3 }, clone.Numbers);
            Assert.Equal(new[] { 5 }, clone.Scores);
            // Dictionaries are copied whether held in a field (Counts) or a property (Map).
            Assert.Equal(new[] { 4, 6 }, new[] { clone.Counts["k"], clone.Map["m"] });
        }

        [Fact]
        public void AssignCopiesDictionariesAndMissingOrSharedLists()
        {
            var source = new Rich { Absent = new List<int> { 7 } };
            source.Scores.Add(5);
            source.Map["m"] = 6;
            // Target and source share one Scores list, so Assign must copy it without emptying it
            // first; the shared list must still read [5] afterwards.
            var target = new Rich { Scores = source.Scores };
            target.Assign(source);
            Assert.Equal(new[] { 5 }, target.Scores);
            // Absent is null on the target, so Assign must supply a list holding the source's
            // values.
            Assert.Equal(new[] { 7 }, target.Absent);
            Assert.Equal(6, target.Map["m"]);
        }
    }
}
