using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.DB;
using BaseConnectionModule.Enums;
using BIMCommonUtils.Converters.Units;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.BusinessObjects.Results;
using BoltedConnectionModule.Report;
using TrussConnectionModule.BusinessObjects.Connectors;
using Xunit;

namespace WoodConnections.Tests
{
    /// <summary>
    /// The web calculation notes, filled from the templates embedded in BoltedConnectionModule.
    /// </summary>
    [Collection("Database")]
    public class ReportTests
    {
        /// <summary>
        /// Runs once, before the first test of this class or any of its static members is used, so
        /// every test here starts on the test database.
        /// </summary>
        static ReportTests()
        {
            CalculationTests.UseTestDatabase();
        }

        /// <summary>
        /// CommonConnectionWebParser.BindParameters reads the connection (BaseConnection holds
        /// PresentationCore types) and the WPF value converters, and the viewer picture is a WPF
        /// rendering: none of them loads under Mono. This parser binds the parts that do, through
        /// their own PrepareReportParameters, and renders no picture.
        /// </summary>
        class TimberTimberNote : TimberTimberWebParser
        {
            public TimberTimberNote(ConnectionData data, Stream template, string folder) : base(data, template, folder) { }

            /// <summary>
            /// Takes the place of the base binding. The three loops cover every geometry, element
            /// and force pair in the data's lists, so a joint with more items needs no change here.
            /// </summary>
            protected override void BindParametersThread(ConnectionData data, string languageCode)
            {
                foreach (ConnectorGeometry geometry in data.ConnectionGeometry)
                    geometry.PrepareReportParameters(this, null);
                foreach (Element element in data.Elements)
                    element.PrepareReportParameters(this, null);
                foreach (ForcesPair pair in data.Forces.NVForces)
                    pair.PrepareReportParameters(this, null);
                data.GeneralElementInformation.PrepareReportParameters(this, null);
                data.ConnectionType.PrepareReportParameters(this, null);
                data.Results.Common.PrepareReportParameters(this, null);
                data.Results.Element1.PrepareReportParameters(this, null);
                data.Results.Element2.PrepareReportParameters(this, null);
                data.Details.PrepareReportParameters(this, null);
            }

            /// <summary>
            /// Left empty so no picture is rendered and the note holds none.
            /// </summary>
            protected override void PrepareImages(bool isShort, string languageCode) { }
        }

        /// <summary>
        /// The sections of the timber-to-timber note are named by hidden strings; the truss parsers
        /// name theirs, so the verification sections go through a truss note. It binds only the
        /// member results (as BindParameters does) and renders no picture.
        /// </summary>
        class ThreeMemberTrussNote : Bolted3ElementsTrussParser
        {
            public ThreeMemberTrussNote(ConnectionData data, Stream template, string folder) : base(data, template, folder) { }

            /// <summary>
            /// Only Element1 is bound. In TrussNote, data.Results is the proxy over all joints.
            /// TrussNoteShowsTheTensionCheckOfEachMember expects the values of both joints in the
            /// note from this one call.
            /// </summary>
            protected override void BindParametersThread(ConnectionData data, string languageCode)
            {
                data.Results.Element1.PrepareReportParameters(this, null);
            }

            protected override void PrepareImages(bool isShort, string languageCode) { }
        }

        /// <summary>
        /// Builds a joint with a null connection. Only the axial force and the project name differ
        /// from a freshly made BoltedTimberTimberData.
        /// </summary>
        static BoltedTimberTimberData Calculated(double axialForce)
        {
            var data = new BoltedTimberTimberData((TimberTimberConnection)null);
            data.Calculations = new BoltedTimberTimberCalculationsECx();
            data.Forces.NForce = axialForce;
            // The web-note test looks for this name as a table cell.
            data.Details.Projekt = "Barn roof";
            // The licence condition of Calculate refuses here: the steps it guards run directly.
            data.Calculations.CalculateSteps(data);
            data.Calculations.ValidateGeometry(data);
            return data;
        }

        static string WebNote(ConnectionData data, string languageCode)
        {
            // A fresh folder for each call, so two notes made in one test never write over each
            // other's files.
            string folder = Path.Combine(Path.GetTempPath(), "wc-report-" + Guid.NewGuid().ToString("N"));
            // The template is picked by language code: "en" reads TimberTimberWebReport_en.html.
            using (Stream template = BIMCommonUtils.Utils.GetResourceStream(typeof(BoltedTimberTimberData).Assembly, "TimberTimberWebReport_" + languageCode + ".html"))
            {
                // The value ProcessReport returns is read as the path of the written note.
                return File.ReadAllText(new TimberTimberNote(data, template, folder).ProcessReport(false, languageCode));
            }
        }

        /// <summary>
        /// A three-member truss node whose two joints are the given calculated joints, put together
        /// as BoltedTrussTTData puts its joints together.
        /// </summary>
        static string TrussNote(params ConnectionData[] joints)
        {
            // The first joint becomes the node. Its Results and ConnectionGeneral are replaced, so
            // the data passed first is changed by this call.
            ConnectionData node = joints[0];
            var results = new Bolted3TrussGeneralResultsProxy(joints.Select(j => j.Results).ToList());
            // All three lists keep the order of the joints, so member i of the note comes from
            // joints[i].
            results.SetResults(joints.Select(j => j.Results.Element1).ToList(), joints.Select(j => j.Results.Element2).ToList(), joints.Select(j => j.Results.Common).ToList());
            node.Results = results;
            node.ConnectionGeneral = new ConnectorGeneralProxy(joints.Select(j => j.ConnectionGeneral).ToList());
            string folder = Path.Combine(Path.GetTempPath(), "wc-report-" + Guid.NewGuid().ToString("N"));
            using (Stream template = BIMCommonUtils.Utils.GetResourceStream(typeof(BoltedTimberTimberData).Assembly, "Truss3ElementsWebReport_en.html"))
            {
                return File.ReadAllText(new ThreeMemberTrussNote(node, template, folder).ProcessReport(false, "en"));
            }
        }

        /// <summary>
        /// Builds the cell as the note writes it: the value goes through UnitsHelper.GetDisplay in
        /// the given unit, inside a td of class "v". A value shown in another unit or class would
        /// not match.
        /// </summary>
        static string Cell(double value, XElement unit)
        {
            return "<td class=\"v\">" + UnitsHelper.GetDisplay(value, unit).ToString() + "</td>";
        }

        [StorageFact]
        public void WebNoteShowsTheInputsAndResultsOfTheCalculatedJoint()
        {
            var data = Calculated(20e3);
            var settings = new Settings();

            string note = WebNote(data, "en");

            Assert.Contains("<td>Barn roof</td>", note);
            Assert.Contains(Cell(data.Elements[0].B, settings.ElementSectionUnit), note);
            Assert.Contains(Cell(data.ConnectionType.D, settings.ConnectorDimensionUnit), note);
            Assert.Contains(Cell(data.Forces.NForce, settings.ForceUnit), note);
            Assert.Contains(Cell(data.Results.Common.FvRd, settings.ForceUnit), note);
            // The tension check is a ratio, so it is shown with NoUnit.
            Assert.Contains(Cell(data.Results.Element1.stretchCapacityResult.wStretch, settings.NoUnit), note);
        }

        [StorageFact]
        public void NoteKeepsTheSectionOfAFailedCheckAndDropsItWhenTheCheckPasses()
        {
            const string sufficient = "Member 1: the tensile capacity is sufficient.";
            const string exceeded = "Member 1: the tensile capacity is exceeded.";

            // A force of 20e3 passes and 2e6 fails. Both are asserted before any note is made, so
            // a wrong outcome points at the calculation and not at the template.
            var passing = Calculated(20e3);
            var failing = Calculated(2e6);
            Assert.Equal(ConnectionResultEnum.VERIFIED, passing.Results.Element1.stretchCapacityResult.Result);
            Assert.Equal(ConnectionResultEnum.NOT_VERIFIED, failing.Results.Element1.stretchCapacityResult.Result);

            // The second joint always passes, so the member 1 section is the only part that
            // differs between the two notes.
            string passingNote = TrussNote(passing, Calculated(20e3));
            string failingNote = TrussNote(failing, Calculated(20e3));

            Assert.Contains(sufficient, passingNote);
            Assert.DoesNotContain(exceeded, passingNote);
            Assert.Contains(exceeded, failingNote);
            Assert.DoesNotContain(sufficient, failingNote);
        }

        [StorageFact]
        public void TrussNoteShowsTheTensionCheckOfEachMember()
        {
            var first = Calculated(20e3);
            // The forces differ so the two cells differ. With equal forces, one cell would satisfy
            // both Contains checks.
            var second = Calculated(40e3);
            string firstMember = Cell(first.Results.Element1.stretchCapacityResult.wStretch, new Settings().NoUnit);
            string secondMember = Cell(second.Results.Element1.stretchCapacityResult.wStretch, new Settings().NoUnit);

            string note = TrussNote(first, second);

            Assert.Contains(firstMember, note);
            Assert.Contains(secondMember, note);
        }
    }
}
