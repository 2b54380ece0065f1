using System.IO;
using System.Xml.Serialization;
using PLogTools;
using Xunit;

namespace WoodConnections.Tests
{
    public class PLogToolsTests
    {
        [Fact]
        public void PackWritesTheRecordOfItsRuntimeTypeAsXml()
        {
            var activity = new PLoggerAppActivity { Title = "start", StatusDescription = "licence refused" };

            // Pack writes the record as its runtime type, so it is read back with that same type.
            byte[] packed = LogMethods.Pack(activity);

            var back = (PLoggerAppActivity)new XmlSerializer(typeof(PLoggerAppActivity)).Deserialize(new MemoryStream(packed));
            Assert.Equal("start", back.Title);
            Assert.Equal("licence refused", back.StatusDescription);
        }
    }
}
