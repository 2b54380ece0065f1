/*
 * Code-behind for a WPF user control that sets up two thickness validators and lets a host show or
 * hide the set-type controls. The constructor first loads the XAML, then gives both validators the
 * same unit group and allowed range. ShowSetType switches three named elements together.
 */
using BaseConnectionModule.BusinessObjects.Connectors;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.CodeDom.Compiler;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Ink;
using BaseConnectionModule.Resources;
using BaseConnectionModule.BusinessObjects;
using DALite;
using BIMCommonUtils.Converters.Units;
namespace BoltedConnectionModule.Controls.DeckTimber
{
    public partial class ConnectorsGeneral : UserControl
    {
        #region Constructor

        public ConnectorsGeneral()
        {
            // This must run first: the XAML-named elements are null until it does, so the
            // validator setup below would throw.
            this.InitializeComponent();

            // Each validator gets its own new Settings object, but both use the same unit group
            // and the same BWoodMin to BWoodMax range.
            t1Validation.Settings = new Settings();
            t1Validation.UnitDefinitionGroupName = UnitNames.ElementSectionUnit;
            t1Validation.MinimumValue = DbValuesRanges.BWoodMin;
            t1Validation.MaximumValue = DbValuesRanges.BWoodMax;
            t2Validation.Settings = new Settings();
            t2Validation.UnitDefinitionGroupName = UnitNames.ElementSectionUnit;
            t2Validation.MinimumValue = DbValuesRanges.BWoodMin;
            t2Validation.MaximumValue = DbValuesRanges.BWoodMax;
        }
        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// If we should display the set-type
        /// </summary>
        public bool ShowSetType
        {
            // The property can only be set. True shows all three elements; false collapses them,
            // so they take no layout space.
            set
            {
                SetNameText.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                CMBSetType.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                SetNameDesc.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        #endregion Public Properties

        #region Public methods
        internal void UpdateBindings()
        {
            // The 'as' cast gives null when the DataContext is not a ConnectorGeneral.
            ConnectorGeneral dataContext = this.DataContext as ConnectorGeneral;
        }
        #endregion Public methods        
    }
}
