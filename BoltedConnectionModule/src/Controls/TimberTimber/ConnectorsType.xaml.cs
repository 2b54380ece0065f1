/*
 * Code-behind for a WPF panel that edits one connector type: the constructor sets fixed limits and
 * a unit group on each numeric validator, then hooks the text and data-context events. Each time
 * the DataContext changes, the bolt and bolt-class combo boxes are refilled from BoltStorage.
 * Picking a bolt loads that bolt's pads into the pads combo box. Edits to the minimum Lb text copy
 * the connector's Lbmin into the two Lb validators as their lower limit.
 */
namespace BoltedConnectionModule.Controls.TimberTimber
{
    using BaseConnectionModule;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Connectors;
    using BaseConnectionModule.DB;
    using BIMCommonUtils;
    using BIMCommonUtils.Controls;
    using BIMCommonUtils.Converters;
    using BoltedConnectionModule.BusinessObjects;
    using DALite;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ConnectorsType.xaml
    /// </summary>
    public partial class ConnectorsType
    {
        /// <summary>
        /// Read by RebindComboboxes to choose which bolts database to query, so it must be assigned
        /// before that method runs.
        /// </summary>
        BaseConnectionModule.BusinessObjects.Settings settings;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorsType"/> class.
        /// </summary>
        public ConnectorsType()
        {
            this.InitializeComponent();

            // With an empty argument array, the resource text is returned unchanged as long as it
            // holds no format placeholders.
            this.yms.MainText = string.Format(BaseConnectionModule.Resources.WindowsVariables.YMS, new object[0]);
            this.yms.MainTextFont = new System.Windows.Media.FontFamily(BaseConnectionModule.Resources.WindowsVariables.YMSFont);


            // Hooked in code so that the lower limit of the Lb validators follows each edit of the
            // minimum value.
            this.lbMinValue.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.lbMinValue_TextChanged);

            // Each validator gets its own Settings instance, a fixed minimum and maximum from the
            // range constants, and the unit group its input is measured in.
            this.FukValidator.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            this.FukValidator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.StressUnit;
            this.FukValidator.MinimumValue = BoltedRanges.MinFuk;
            this.FukValidator.MaximumValue = BoltedRanges.MaxFuk;
            this.AwValidator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.ElementSectionAreaUnit;
            this.AwValidator.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            this.AwValidator.MinimumValue = DbValuesRanges.MinAw;
            this.AwValidator.MaximumValue = DbValuesRanges.MaxAw;
            this.AbtValidator.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            this.AbtValidator.MinimumValue = DbValuesRanges.MinAbt;
            this.AbtValidator.MaximumValue = DbValuesRanges.MaxAbt;
            this.AbtValidator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.ElementSectionAreaUnit;
            this.YmsValidator.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            this.YmsValidator.MinimumValue = BoltedRanges.MinYms;
            this.YmsValidator.MaximumValue = BoltedRanges.MaxYms;
            // Yms is validated as a plain number, with no unit conversion group.
            this.YmsValidator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.NoUnit;
            this.DiameterValidator.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            this.DiameterValidator.MinimumValue = DbValuesRanges.MinDiameter;
            this.DiameterValidator.MaximumValue = DbValuesRanges.MaxDiameter;
            this.DiameterValidator.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.ConnectorDimensionUnit;
            // No fixed limits are set here; its BottomValue is set at run time in
            // lbMinValue_TextChanged, and AcceptEqual lets a value equal to that bottom pass.
            this.lValidation.Settings = new BaseConnectionModule.BusinessObjects.Settings();
            this.lValidation.AcceptEqual = true;
            this.lValidation.UnitDefinitionGroupName = BaseConnectionModule.Resources.UnitNames.ConnectorDimensionUnit;
            // Starts with the static Lb range; the minimum is later replaced by the connector's
            // Lbmin, while the maximum stays at MaxLb.
            BaseConnectionModule.Utils.SetUpValidation(this.lRangeValidator, BaseConnectionModule.Resources.UnitNames.ConnectorDimensionUnit, BoltedRanges.MinLb, BoltedRanges.MaxLb);
            // Subscribed last, so combo rebinding happens for every later connector assignment,
            // including a change to null.
            this.DataContextChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.ConnectorsType_DataContextChanged);
            this.settings = new BaseConnectionModule.BusinessObjects.Settings();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Disables the main grid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DisableMainGrid()
        {
            // Setting IsEnabled to false on the grid also disables every input inside it, since
            // WPF passes IsEnabled down to child elements.
            this.MainGrid.IsEnabled = false;
        }

        /// <summary>
        /// Event invoked when <see cref="DataContext"/> is changed.
        /// ReBinds comboboxes contents.
        /// </summary>
        /// <param name="sender">
        /// The sender. 
        /// </param>
        /// <param name="e">
        /// The e. 
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ConnectorsType_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The bolt lists are reloaded from the database on every change, not only the first.
            this.RebindComboboxes();
        }

        /// <summary>
        /// Event invoked when selection is change in combobox.
        /// Rebinds pads content.
        /// </summary>
        /// <param name="sender">
        /// The sender. 
        /// </param>
        /// <param name="e">
        /// The selection changed event arg. 
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CMBBolt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A sender that is not a ComboBox, or a cleared selection, leaves the current pads
            // list in place.
            var box = sender as ComboBox;
            if (box != null)
            {
                var bolt = box.SelectedItem as Bolt;
                if (bolt != null)
                {
                    var storage = new BoltStorage();
                    // The pads list is fully replaced for the newly chosen bolt, so pads from a
                    // previous bolt do not remain.
                    this.CMBPads.ItemsSource = storage.GetBoltPads(bolt);
                }
            }
        }

        /// <summary>
        /// Event invoked when selection is changed.
        /// Do nothing.
        /// </summary>
        /// <param name="sender">
        /// The sender. 
        /// </param>
        /// <param name="e">
        /// The selection changed event arg. 
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CMBClass_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Event invoked when text is changed in control.
        /// Refreshes the connection value.
        /// </summary>
        /// <param name="sender">
        /// The sender. 
        /// </param>
        /// <param name="e">
        /// The e. 
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lbMinValue_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Lbmin is read from the bound connector rather than from the text box, so the limits
            // reflect whatever the binding has already written back.
            ConnectorType connector = this.DataContext as ConnectorType;
            if (connector != null)
            {
                // Both validators get the same lower limit, so an Lb of, say, 40 passes only when
                // Lbmin is 40 or less; the equal case passes because AcceptEqual is true.
                this.lValidation.BottomValue = connector.Lbmin;
                this.lRangeValidator.MinimumValue = connector.Lbmin;
            }
            else
            {
                // Without a connector, the bottom check is effectively switched off by
                // double.MinValue, and the range check goes back to the default MinLb.
                this.lValidation.BottomValue = double.MinValue;
                this.lRangeValidator.MinimumValue = BoltedRanges.MinLb;
            }
        }

        /// <summary>
        /// Binds bolts and bolt classes downloaded from db to the comboboxes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RebindComboboxes()
        {
            // Public so callers can force a reload, for example after the bolts database setting
            // changes.
            BoltStorage context = new BoltStorage();

            // Bolts are sorted first by USER_DEFINED and then by diameter within each group; the
            // sorting runs only when the combo box enumerates the query.
            var q = from i in context.GetBolts((int)this.settings.BoltsDb.Value)
                    orderby i.USER_DEFINED, i.BL_DIAMETER
                    select i;

            CMBBolt.ItemsSource = q;

            // Classes use the same grouping on USER_DEFINED, then sort by CL_RE.
            var q1 = from i in context.GetBoltsClasses()
                     orderby i.USER_DEFINED, i.CL_RE
                     select i;

            CMBClass.ItemsSource = q1;
        }
        #endregion
    }
}
