using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.Legacy;
using Net.Tortevik.BackupCore.XSerialization;
using Xunit;

namespace NetTortevik.Tests
{
    [XmlRoot("Job")]
    public class SampleJob
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Retries")]
        public int Retries { get; set; }

        [XmlAttribute("Password")]
        [XmlEncryption("Password")]
        public string Password { get; set; }
    }

    public class BackupCoreTests
    {
        private static readonly byte[] Key = new byte[32];
        private static readonly byte[] Iv = new byte[16];

        private static XdSerializer CreateSerializer()
        {
            for (var i = 0; i < Key.Length; i++) Key[i] = (byte)(i + 1);
            for (var i = 0; i < Iv.Length; i++) Iv[i] = (byte)(100 + i);
            var serializer = new XdSerializer(true) { DefaultProtectedPrefix = "Test:" };
            serializer.CreatePropertyProtectors += (s, e) => e.AddPropertyProtector("Test:", Iv, Key);
            return serializer;
        }

        private static string Write(XdSerializer serializer, SampleJob job)
        {
            var sb = new StringBuilder();
            using (var writer = XmlWriter.Create(sb))
                serializer.WriteXml(writer, job);
            return sb.ToString();
        }

        [Fact]
        public void Object_round_trips_with_an_encrypted_property()
        {
            var serializer = CreateSerializer();
            var xml = Write(serializer, new SampleJob { Name = "nightly", Retries = 3, Password = "secret" });

            Assert.Contains("Test:", xml);
            Assert.DoesNotContain("secret", xml);

            SampleJob read;
            using (var reader = XmlReader.Create(new StringReader(xml)))
                read = CreateSerializer().ReadXml<SampleJob>(reader);
            Assert.Equal("nightly", read.Name);
            Assert.Equal(3, read.Retries);
            Assert.Equal("secret", read.Password);
        }

        [Fact]
        public void Malformed_document_is_refused()
        {
            using (var reader = XmlReader.Create(new StringReader("<Job Name=\"x\"")))
                Assert.ThrowsAny<Exception>(() => CreateSerializer().ReadXml<SampleJob>(reader));
            Assert.Throws<ArgumentNullException>(() => CreateSerializer().ReadXml<SampleJob>(null));
        }

        private class RenameProvider : ITransformersProvider
        {
            public string GetTransformationString(int oldVersion, int newVersion) =>
                @"<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>
                    <xsl:template match='/OldJob'><Job Name='{@Title}' Retries='{@Tries}'/></xsl:template>
                  </xsl:stylesheet>";
        }

        [Fact]
        public void Old_document_is_upgraded_before_reading()
        {
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "<OldJob Title='weekly' Tries='5'/>");
                var transformer = new DefaultDocumentTransformer(CreateSerializer(), new RenameProvider()) { CurrentVersion = 2 };
                var job = transformer.UpdateAndRead<SampleJob>(file, 1);
                Assert.Equal("weekly", job.Name);
                Assert.Equal(5, job.Retries);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
