/*
 * Code-behind for a WPF user control that edits the angle, radius and connector count of a circled
 * angled timber-timber bolted connection. The constructor sets label texts from resources, gives
 * each validator a fixed starting range from AngledRanges and subscribes to text changes of the
 * hidden N and R bound boxes. Later, whenever the DataContext changes or one of those bound boxes
 * changes, the handlers read the bound BoltedAngledTimberTimberData and narrow the validator
 * ranges and error messages to the limits carried by that data.
 */
using BaseConnectionModule.BusinessObjects.Connectors;
using BIMCommonUtils.Converters.Units;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BoltedConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.BusinessObjects.Connectors;
using BIMCommonUtils.Texts;
using BaseConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.Controls.Angled
{
    public partial class CircledAngledConnectorsTotal : UserControl
    {
        /// <summary>
        /// Instance holding the unit setting used to format the total-count bounds in
        /// TotalN_OnTextChanged.
        /// </summary>
        private Settings Settings { get; set; }
        public CircledAngledConnectorsTotal()
        {
            Settings = new Settings();
            InitializeComponent();
            DataContextChanged += UserControl_DataContextChanged;
            Gamma.MainText = string.Format("", new object[0]);
            Gamma.MainTextFont = new FontFamily("");
            RSymbol.MainText = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.RSymbol;
            RSymbolMax.MainText = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.RSymbolMax;
            RSymbolMax.BottomText = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.RIndexMax;
            RSymbolMin.MainText = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.RSymbolMin;
            RSymbolMin.BottomText = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.RIndexMin;
            TotalN.MainText = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.ConTotalSymbol;

            // Starting ranges only: RValidator and TotalValidator are overwritten later from the
            // bound data, while AngleValidator, RValidator2 and RValidator3 keep these ranges
            // because no handler here updates them.
            BaseConnectionModule.Utils.SetUpValidation(AngleValidator, BaseConnectionModule.Resources.UnitNames.AngleUnit, AngledRanges.BettaMin, AngledRanges.BettaMax);
            BaseConnectionModule.Utils.SetUpValidation(RValidator,
                BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, AngledRanges.RMin, AngledRanges.RMax);
            BaseConnectionModule.Utils.SetUpValidation(RValidator2, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, AngledRanges.RMin, AngledRanges.RMax);
            BaseConnectionModule.Utils.SetUpValidation(RValidator3, BaseConnectionModule.Resources.UnitNames.ElementSectionUnit, AngledRanges.RMin, AngledRanges.RMax);
            BaseConnectionModule.Utils.SetUpValidation(TotalValidator, BaseConnectionModule.Resources.UnitNames.NoUnitInt, AngledRanges.TotalNMin, AngledRanges.TotalNMax);

            // The bound boxes stay collapsed yet still raise TextChanged, so binding updates to
            // the limits reach the handlers below.
            Nmin.Visibility = System.Windows.Visibility.Collapsed;
            Nmax.Visibility = System.Windows.Visibility.Collapsed;
            Nmin.TextChanged += this.TotalN_OnTextChanged;
            Nmax.TextChanged += this.TotalN_OnTextChanged;
            Rmin.TextChanged += this.R_OnTextChanged;
            Rmax.TextChanged += this.R_OnTextChanged;
        }

        /// <summary>
        /// Copies the live N limits into TotalValidator and builds the out-of-range message from
        /// the same two numbers, so the text shown matches the check. If the DataContext is not
        /// BoltedAngledTimberTimberData, nothing changes.
        /// </summary>
        private void TotalN_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var data = this.DataContext as BoltedAngledTimberTimberData;
            if (data != null)
            {
                TotalValidator.MinimumValue = data.ConnectionGeneral.N.MinValue;
                TotalValidator.MaximumValue = data.ConnectionGeneral.N.MaxValue;
                var unit = Settings.NoUnitInt;
                TotalValidator.ErrorMessage = string.Format(ValidationMessages.ValueOutOfRange, UnitsHelper.GetDisplay(data.ConnectionGeneral.N.MinValue, unit), UnitsHelper.GetDisplay(data.ConnectionGeneral.N.MaxValue, unit));
                // Passes the current value back through the property setter, so any setter logic
                // runs again against the updated limits.
                data.ConnectionGeneral.N.Value = data.ConnectionGeneral.N.Value;
            }
        }

        /// <summary>
        /// Refreshes the radius validator when either R bound changes; only the first geometry
        /// entry is used, and nothing happens unless it is a CircledConnectorGeometry.
        /// </summary>
        private void R_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var data = this.DataContext as BoltedAngledTimberTimberData;
            CircledConnectorGeometry connector = null;
            if (data != null)
            {
                connector = data.ConnectionGeometry[0] as CircledConnectorGeometry;
            }
            if (connector != null)
            {
                this.SetRSetting(connector);
            }
        }

        /// <summary>
        /// Same refresh as R_OnTextChanged, so a newly bound object sets the radius range at once,
        /// without waiting for a bound box to change.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var data = this.DataContext as BoltedAngledTimberTimberData;
            CircledConnectorGeometry connector = null;
            if (data != null)
            {
                connector = data.ConnectionGeometry[0] as CircledConnectorGeometry;
            }
            if (connector != null)
            {
                this.SetRSetting(connector);
            }
        }

        /// <summary>
        /// Copies the connector's R limits into RValidator. If the minimum exceeds the maximum, for
        /// example 80 against 60, no valid radius exists, so a dimension message replaces the
        /// formatted range.
        /// </summary>
        private void SetRSetting(CircledConnectorGeometry connector)
        {
            var settings = new Settings();
            RValidator.MinimumValue = connector.R.MinValue;
            RValidator.MaximumValue = connector.R.MaxValue;
            if (connector.R.MinValue > connector.R.MaxValue)
            {
                RValidator.ErrorMessage = ValidationMessages.ValueOfDimension;
            }
            else
            {
                RValidator.ErrorMessage = string.Format(ValidationMessages.ValueOutOfRange, UnitsHelper.GetDisplay(connector.R.MinValue, settings.ElementSectionUnit), UnitsHelper.GetDisplay(connector.R.MaxValue, settings.ElementSectionUnit));
            }
        }
    }
}
