using System;
using System.IO;
using System.Xml.Serialization;
using LorraVan.Support;
using Xunit;

namespace LorraVan.Tests.Support
{
    /// <summary>
    /// Round-trips a small Sample through XmlUtilities (string and file) and BinaryUtilites (bytes,
    /// Base64 and file), and checks which exception each gives for null, empty or missing input.
    /// Each test gets its own temp folder, created in the constructor and deleted with its contents
    /// in Dispose. Holder, from UtilitiesTests, lacks [Serializable] and is used to make binary
    /// saves fail.
    /// </summary>
    [Serializable]
    [XmlRoot("Sample")]
    public class Sample
    {
        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("Count")]
        public int Count { get; set; }
    }

    public class SerializerTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public SerializerTests() { Directory.CreateDirectory(_folder); }

        public void Dispose() { Directory.Delete(_folder, true); }

        [Fact]
        public void XmlRoundTripsThroughStringAndFile()
        {
            // "Zoë" has a non-ASCII letter, so the round trip checks that the text encoding keeps
            // it.
            var sample = new Sample { Name = "Zoë", Count = 3 };
            string xml = XmlUtilities.SerializeToXml(sample, typeof(Sample));
            // Contains lets anything surround the root element, but the expected text requires no
            // whitespace between the elements.
            Assert.Contains("<Sample><Name>Zoë</Name><Count>3</Count></Sample>", xml);
            var back = (Sample)XmlUtilities.DeserializeFromXml(xml, typeof(Sample));
            Assert.Equal("Zoë", back.Name);

            string file = Path.Combine(_folder, "sample.xml");
            // A longer document is written first and the shorter one over it, so the load only
            // succeeds if SaveToFile replaces the whole file instead of leaving the old tail
            // behind.
            XmlUtilities.SaveToFile(new Sample { Name = "longer name first" }, typeof(Sample), file);
            XmlUtilities.SaveToFile(sample, typeof(Sample), file);
            var loaded = (Sample)XmlUtilities.LoadFromFile(file, typeof(Sample));
            Assert.Equal(3, loaded.Count);
            Assert.Equal("Zoë", loaded.Name);
        }

        [Fact]
        public void XmlRefusesMissingInputs()
        {
            Assert.Throws<ArgumentNullException>(() => XmlUtilities.SerializeToXml(null, typeof(Sample)));
            // An empty XML string, or an empty file name below, is refused with
            // ArgumentNullException, as null is.
            Assert.Throws<ArgumentNullException>(() => XmlUtilities.DeserializeFromXml("", typeof(Sample)));
            Assert.Throws<ArgumentNullException>(() => XmlUtilities.LoadFromFile("", typeof(Sample)));
            // A name that is not empty but points at no file gives FileNotFoundException instead.
            Assert.Throws<FileNotFoundException>(() => XmlUtilities.LoadFromFile(Path.Combine(_folder, "none.xml"), typeof(Sample)));
            // Assert.Throws checks the exact type, so this call must throw Exception itself, not a
            // subclass.
            Assert.Throws<Exception>(() => XmlUtilities.SerializeToXml(new Sample(), typeof(Sample), "Other"));
        }

        [Fact]
        public void BinaryRoundTripsThroughBytesBase64AndFile()
        {
            var sample = new Sample { Name = "bytes", Count = 7 };
            Assert.Equal(7, ((Sample)BinaryUtilites.CreateObject(BinaryUtilites.SerializeToBytes(sample))).Count);
            Assert.Equal("bytes", ((Sample)BinaryUtilites.DeserializeFromBase64(BinaryUtilites.SerializeToBase64(sample))).Name);

            string file = Path.Combine(_folder, "sample.bin");
            BinaryUtilites.SaveToFile(sample, file);
            Assert.Equal(7, ((Sample)BinaryUtilites.LoadFromFile(file)).Count);
            // Holder cannot be saved; loading the same file afterwards still gives 7, so the
            // failed save left the earlier contents intact.
            Assert.Throws<Exception>(() => BinaryUtilites.SaveToFile(new Holder(), file));
            Assert.Equal(7, ((Sample)BinaryUtilites.LoadFromFile(file)).Count);
        }

        [Fact]
        public void BinaryRefusesMissingInputs()
        {
            Assert.Throws<ArgumentNullException>(() => BinaryUtilites.SerializeToBytes(null));
            Assert.Throws<ArgumentNullException>(() => BinaryUtilites.LoadFromFile(null));
            // Assert.Throws checks the exact type, so a missing binary file must give IOException
            // itself, not FileNotFoundException as the XML loader does.
            Assert.Throws<IOException>(() => BinaryUtilites.LoadFromFile(Path.Combine(_folder, "none.bin")));
            Assert.Throws<ArgumentNullException>(() => BinaryUtilites.SaveToFile(new Sample(), ""));
            Assert.Throws<Exception>(() => BinaryUtilites.SaveToFile(new Holder(), Path.Combine(_folder, "x.bin")));
        }
    }
}
