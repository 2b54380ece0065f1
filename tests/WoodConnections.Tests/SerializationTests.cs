using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.DB;
using BoltedConnectionModule;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.BusinessObjects.Connectors;
using Xunit;

namespace WoodConnections.Tests
{
    /// <summary>
    /// Saving and opening a connection file: the program writes the connection with a
    /// BinaryFormatter and reads it back. A BaseConnection holds WPF types, which Mono cannot load,
    /// so the tests write the connection's data, which is what its file carries.
    /// </summary>
    [Collection("Database")]
    public class SerializationTests
    {
        static SerializationTests()
        {
            // The catalogues come from the database that StorageTests puts in a temporary folder.
            RuntimeHelpers.RunClassConstructor(typeof(StorageTests).TypeHandle);
        }

        private static byte[] Save(object graph)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, graph);
                return stream.ToArray();
            }
        }

        private static T Open<T>(byte[] file)
        {
            using (var stream = new MemoryStream(file))
                return (T)new BinaryFormatter().Deserialize(stream);
        }

        [StorageFact]
        public void CalculatedBoltedTimberTimberConnectionOpensAsItWasSaved()
        {
            var data = new BoltedTimberTimberData((BoltedTimberTimberConnection)null);
            data.Calculations = new BoltedTimberTimberCalculationsECx();
            var storage = new MaterialStorage();
            ((TimberElement)data.Elements[1]).Wood = storage.GetWoodMaterials((int)new Settings().WoodMaterialDb.Value).ToList().Single(m => m.WM_NAME == "GL24h");
            data.Calculations.CalculateSteps(data);
            data.Calculations.ValidateGeometry(data);

            byte[] file = Save(data);
            var read = Open<BoltedTimberTimberData>(file);

            // Everything the file holds (inputs, catalogue UIDs, results) is read back: the data
            // opened writes the same file again.
            Assert.Equal(file, Save(read));
            Assert.Equal("GL24h", ((TimberElement)read.Elements[1]).Wood.WM_NAME);
            Assert.Equal("M12", ((BoltedConnectorType)read.ConnectionType).Bolt.BL_SYMBOL);
            Assert.NotEqual(0, data.Results.Element1.An);
            Assert.Equal(data.Results.Element1.An, read.Results.Element1.An);
        }

        [StorageFact]
        public void HandEditedSectionOpensWithoutACatalogueProfile()
        {
            var data = new BoltedTimberTimberData((BoltedTimberTimberConnection)null);
            ((TimberElement)data.Elements[0]).B = 90;

            var read = (TimberElement)Open<BoltedTimberTimberData>(Save(data)).Elements[0];

            // An empty profile UID stands for no link; looked up, it would give the default profile.
            Assert.Null(read.Profile);
            Assert.Equal(90, read.B);
        }

        [LicensingTests.DisplayFact]
        public void FileDialogsOpenWithTheirFilters()
        {
            // The open dialog of a connection file and the save dialogs of a database export and
            // of a report, cancelled: no file is chosen.
            Assert.Equal("", LicensingTests.CloseDialogsWhile(() => FileUtil.GetImportDestinationFilePath(FileUtil.ContentEnum.ConnectionFile)));
            Assert.Equal("", LicensingTests.CloseDialogsWhile(() => FileUtil.GetExportDestinationFilePath(FileUtil.ContentEnum.ExportFile)));
            Assert.Equal("", LicensingTests.CloseDialogsWhile(() => FileUtil.GetReportDestinationFilePath()));
        }
    }
}
