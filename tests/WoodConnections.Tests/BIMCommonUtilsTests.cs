using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.Logger;
using BIMCommonUtils.ReportingServices;
using Xunit;

namespace WoodConnections.Tests
{
    public class BIMCommonUtilsTests
    {
        [Fact]
        public void LengthIsShownInTwoUnitsOfItsGroupAndReadBack()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The invariant culture fixes "." as the decimal separator in the expected texts; the
            // finally block restores the thread's culture for later tests.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("1500.0", UnitsHelper.GetDisplay(1500d, UnitsHelper.GetUnit("mm")));
                // The same value, stored in millimetres, shows one decimal in mm and four in m.
                Assert.Equal("1.5000", UnitsHelper.GetDisplay(1500d, UnitsHelper.GetUnit("m")));
                Assert.Equal(1500d, UnitsHelper.GetValue("1.5", UnitsHelper.GetUnit("m"), CultureInfo.InvariantCulture), 9);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ComparisonToleranceEndsAtOneMillionthOfTheValue()
        {
            // The tolerance is 1e-6 of the value: 0.001 at 1000. A difference of 0.0009 counts as
            // equal and not less; 0.0011 counts as less.
            Assert.True(ValueConversionUtils.ComplexEq(1000d, 1000.0009));
            Assert.False(ValueConversionUtils.ComplexLt(1000d, 1000.0009));
            Assert.False(ValueConversionUtils.ComplexEq(1000d, 1000.0011));
            Assert.True(ValueConversionUtils.ComplexLt(1000d, 1000.0011));
        }

        class TemplateParser : BaseParser
        {
            public string Run(string template, string folder)
            {
                // Parse reads a stream and writes into the folder; the path it returns is the file
                // that gets checked.
                return Parse(new MemoryStream(Encoding.UTF8.GetBytes(template)), folder);
            }
        }

        [Fact]
        public void ParserFillsKeysAndCutsListedSections()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var parser = new TemplateParser();
            parser["d"] = "12";
            parser.toRemoveSections.Add("Bolt D");

            // The section listed for removal goes, markers included; the other section keeps its
            // markers.
            string path = parser.Run("d={{d}}<!--BEGIN Bolt D-->cut<!--END Bolt D--><!--BEGIN kept-->k<!--END kept-->", folder);

            Assert.Equal("d=12<!--BEGIN kept-->k<!--END kept-->", File.ReadAllText(path));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ClearingTheLogOfOneConnectionKeepsTheOthers()
        {
            var logger = new Logger();
            logger.Log("input", false, 9001);
            logger.DATAERROR("data", false, 9002);

            logger.Clear(true, 9001);

            // Filtering on the two ids limits the check to the entries this test wrote.
            var left = logger.GetAllItems().Where(i => i.ConnectionId == 9001 || i.ConnectionId == 9002).ToList();
            Assert.Single(left);
            Assert.Equal(9002, left[0].ConnectionId);
            // Clears the remaining entry after the check.
            logger.Clear(false, 9002);
        }
    }
}
