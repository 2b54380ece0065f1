/*
 * These tests run the platform client against a local platform host that is started for each test
 * instance. The constructor picks a free loopback port, writes the SOAP address into the access
 * layer's setting and starts the host on that address, and Dispose shuts the host down. xUnit
 * builds a new class instance for each test, so every test gets its own host and port. Each test
 * logs in and works on the only project listed. The tests check round trips of documents with
 * comments, and of a native element's content and metadata through PlatformHelper. They also check
 * that emptied documents are removed and that repeated uploads finish within a deadline.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BIM.PlatformAccessLayer;
using BIM.PlatformAccessLayer.NorvaRoPlatform;
using Platform;
using PlatformServer;
using Xunit;

namespace WoodConnections.Tests
{
    /// <summary>
    /// The platform client (PlatformProxy) against the platform stand-in on 127.0.0.1; the
    /// setting PlatformProxy reads points at a free port of this machine.
    /// </summary>
    public class PlatformTests : IDisposable
    {
        private readonly PlatformHost _host;

        public PlatformTests()
        {
            // Binding to port 0 lets the system choose a free port, and its number is read back
            // from the endpoint. The listener is stopped straight away so that the host can bind
            // the same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BIM.PlatformAccessLayer.Properties.Settings.Default["PlatformAddress"] = "http://127.0.0.1:" + port + "/soap";
            _host = new PlatformHost(BIM.PlatformAccessLayer.Properties.Settings.Default.PlatformAddress, "Bridge");
        }

        public void Dispose()
        {
            // Disposing the host after each test frees the port before the next instance picks
            // another one.
            _host.Dispose();
        }

        [Fact]
        public void DocumentAddedToAProjectIsReadBackWithItsCommentAndIsRemoved()
        {
            using var proxy = new PlatformProxy();
            Assert.True(proxy.Login("anna", "secret"));

            // Single() also asserts that exactly one project is listed for this login.
            var project = proxy.GetProjects().Single();
            var added = proxy.AddDocument(project, new Document { Info = new DocumentInfo { Title = "Joint 1", Tags = new[] { "bolts" } }, Description = "first" });
            proxy.AddComment(added, new Comment { Title = "check", Text = "ok" });

            // The document is found again through a fresh project listing rather than the object
            // AddDocument returned, so the check covers what the host stored.
            var info = proxy.GetProjects().Single().Documents.Single();
            Assert.Equal("Joint 1", info.Title);
            var doc = proxy.GetDocument(info);
            Assert.Equal("first", doc.Description);
            Assert.Equal("ok", doc.Comments.Single().Text);
            // The comment was sent without an author, so this value comes from the logged-in user
            // name.
            Assert.Equal("anna", doc.Comments.Single().Author);

            Assert.True(proxy.RemoveDocument(info));
            Assert.Empty(proxy.GetProjects().Single().Documents);
        }

        [Fact]
        public void CalculationSavedInAPlatformDocumentIsLoadedBackWithItsMetadata()
        {
            // The program saves and opens under its calculation id, the setting CalculationUnit.
            string id = WoodConnections.Properties.Settings.Default.CalculationUnit;
            using var proxy = new PlatformProxy();
            Assert.True(proxy.Login("anna", "secret"));
            // Empty attachment and comment arrays and an empty metadata string give a document
            // with nothing saved in it yet. Its only tag is the calculation id.
            var doc = proxy.AddDocument(proxy.GetProjects().Single(), new Document
            {
                Info = new DocumentInfo { Title = "Joint 1", Tags = new[] { id } },
                Attachments = new Attachment[0], Comments = new Comment[0], Metadata = string.Empty
            });
            var program = new Program(id, "Bolted");
            program.Add(new Parameter { Name = "PARAMETER_05", Value = "Bridge deck" });
            var element = new PlatformElement("Joint 1", id, "joint", "native", new Platform.Metadata { program });
            element.ContentStream.Write(new byte[] { 1, 2, 3 }, 0, 3);

            int error = 0;
            // Saved with other tags, the document keeps the tag it had beside them.
            var saveInfo = new DocumentInfo { ID = doc.Info.ID, Title = "Joint 1", Tags = new[] { "bolts" } };
            // saveInfo carries the ID of the document just added, so the save goes to that
            // document even though its tag list differs from the stored one.
            Assert.True(PlatformHelper.SaveNativeElementToPlatform(proxy, element, saveInfo, ref error));

            var info = proxy.GetProjects(id).Single().Documents.Single();
            // The expected order puts the tags of the save first, followed by the calculation-id
            // tag the document already had.
            Assert.Equal(new[] { "bolts", id }, proxy.GetDocument(info).Info.Tags);
            // This element holds only the calculation id, so its content and metadata can come
            // only from the load.
            var loaded = new PlatformElement { CalculationUnitId = id };
            Assert.True(PlatformHelper.LoadNativeElementToPlatform(proxy, loaded, info));
            Assert.Equal(new byte[] { 1, 2, 3 }, loaded.ContentStream.ToArray());
            Assert.Equal("Bridge deck", (string)loaded.Metadata.GetProgram(id, "Bolted").GetParameter("PARAMETER_05"));

            // A save with nothing to upload keeps the data saved before.
            PlatformHelper.SaveNativeElementToPlatform(proxy, new PlatformElement("Joint 1", id, "joint", "native", new Platform.Metadata()), saveInfo, ref error);
            // A fresh element is used so that the bytes checked below are read from the platform
            // again, not left over from the previous load.
            loaded = new PlatformElement { CalculationUnitId = id };
            Assert.True(PlatformHelper.LoadNativeElementToPlatform(proxy, loaded, info));
            Assert.Equal(new byte[] { 1, 2, 3 }, loaded.ContentStream.ToArray());
        }

        [Fact]
        public void MetadataWithoutProgramsOrParametersIsReadBackAndSavedOverWithoutLoss()
        {
            // The app saves empty metadata; a later save with programs merges into it.
            var stored = PlatformHelper.DeserializeMetadataObject(PlatformHelper.SerializeMetadataObject(new Platform.Metadata()));
            // Metadata with no programs survives serialization and comes back as an object, not
            // null.
            Assert.NotNull(stored);
            var program = new Program("WC", "Bolted");
            program.Add(new Parameter { Name = "PARAMETER_05", Value = "Bridge deck" });
            // The merge takes the deserialized empty metadata and a metadata object holding two
            // programs. Both programs must come through another serialize and deserialize round
            // trip.
            var merged = PlatformHelper.MergeMetadata(stored, new Platform.Metadata { new Program("Other", "Nailed"), program });

            var loaded = PlatformHelper.DeserializeMetadataObject(PlatformHelper.SerializeMetadataObject(merged));
            Assert.NotNull(loaded.GetProgram("Other", "Nailed"));
            Assert.Equal("Bridge deck", (string)loaded.GetProgram("WC", "Bolted").GetParameter("PARAMETER_05"));
            // A program the stored metadata lacks is added to it.
            Assert.NotNull(PlatformHelper.MergeMetadata(loaded, new Platform.Metadata { new Program("Third", "Screwed") }).GetProgram("Third", "Screwed"));
        }

        [Fact]
        public void SavingNothingIntoAnEmptyDocumentRemovesTheDocument()
        {
            using var proxy = new PlatformProxy();
            Assert.True(proxy.Login("anna", "secret"));
            var doc = proxy.AddDocument(proxy.GetProjects().Single(), new Document { Info = new DocumentInfo { Title = "Empty", Tags = new string[0] } });

            int error = 0;
            // The element has empty type strings and no content, so the save reports failure and
            // sets the error code to 5.
            Assert.False(PlatformHelper.SaveNativeElementToPlatform(proxy, new PlatformElement("Empty", "WC", "", ""), doc.Info, ref error));
            Assert.Equal(5, error);
            // The failed save also removed the document, which leaves the project with no
            // documents.
            Assert.Empty(proxy.GetProjects().Single().Documents);
        }

        [Fact]
        public void UploadsLeaveNoConnectionHeldForTheNextCall()
        {
            // The proxy's calls run on the thread that made it, here one that the test waits for.
            var calls = Task.Run(() =>
            {
                using var proxy = new PlatformProxy();
                proxy.Login("anna", "secret");
                var doc = proxy.AddDocument(proxy.GetProjects().Single(), new Document { Info = new DocumentInfo { Title = "Joint 1", Tags = new string[0] } });
                var element = new PlatformElement("Joint 1", "WC", "joint", "native", new Platform.Metadata());
                element.ContentStream.Write(new byte[] { 1, 2, 3 }, 0, 3);
                // error is a local passed by ref into the lambda inside All; each save overwrites
                // it.
                int error = 0;

                // Two saves and two attachments: two connections to the host are allowed, so two
                // held upload responses make the next call wait out its timeout.
                return Enumerable.Range(0, 2).All(i => PlatformHelper.SaveNativeElementToPlatform(proxy, element, doc.Info, ref error)
                    && PlatformHelper.AddAttachment(proxy, doc.Info, new MemoryStream(new byte[] { 4 }), "note", ".txt") != null);
            });

            // The 20-second wait bounds the test: if a call waited on a held connection, the task
            // would not finish in time. All() stops at the first false, so calls.Result is true
            // only if both rounds of save and attachment succeeded.
            Assert.True(calls.Wait(TimeSpan.FromSeconds(20)) && calls.Result);
        }
    }
}
