/*
 * Code-behind for a WPF user control with two validated thickness inputs, t1 and t2, and an
 * optional set-type selector. The constructor gives both validators the same unit group and range,
 * and ShowSetType shows or hides the selector's three elements together.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Resources;
using BIMCommonUtils.Controls;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.Validators;
using DALite;
using System.Windows;
using System.Windows.Controls;

namespace BoltedConnectionModule.Controls.TimberTimber
{
    public partial class ConnectorsGeneral : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ConnectorsGeneral()
        {
            // This must run first, because the validators and set-type elements are created from
            // the XAML here and are null before it.
            InitializeComponent();

            // Each validator gets its own Settings instance rather than sharing one.
            t1Validation.Settings = new Settings();
            t2Validation.Settings = new Settings();
            t1Validation.UnitDefinitionGroupName = UnitNames.ElementSectionUnit;
            t2Validation.UnitDefinitionGroupName = UnitNames.ElementSectionUnit;

            // Both inputs use the same minimum and maximum, so changing the range here means
            // changing it for t2 as well.
            t1Validation.MinimumValue = DbValuesRanges.BWoodMin;
            t1Validation.MaximumValue = DbValuesRanges.BWoodMax;

            t2Validation.MinimumValue = DbValuesRanges.BWoodMin;
            t2Validation.MaximumValue = DbValuesRanges.BWoodMax;
        }

        /// <summary>
        /// SetType visibility setter: Show/hide set name type
        /// </summary>
        public bool ShowSetType
        {
            // This property is write-only. Collapsed, unlike Hidden, also frees the elements'
            // layout space.
            set
            {
                SetNameText.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                CMBSetType.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                SetNameDesc.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
