using System.Linq;
using System.Windows.Controls;
using BIMCommonUtils.Converters.Units;

namespace WoodConnections.Controls
{
    /// <summary>
    /// The unit settings page; its DataContext is the settings of the connections, which it edits.
    /// </summary>
    public partial class SettingsLayout : UserControl
    {
        public SettingsLayout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists in each combo the units of its group.
        /// </summary>
        public void FillCombos()
        {
            Fill(ElementSectionUnitCombo, GroupsEnum.Length);
            Fill(ElementSectionAreaUnitCombo, GroupsEnum.Area);
            Fill(ConnectorDimensionUnitCombo, GroupsEnum.Length);
            Fill(BookmarkLengthUnitCombo, GroupsEnum.Length);
            Fill(AngleUnitCombo, GroupsEnum.Angle);
            Fill(ForceUnitCombo, GroupsEnum.Force);
            Fill(TorqueUnitCombo, GroupsEnum.Torque);
            Fill(StressUnitCombo, GroupsEnum.Stress);
            Fill(WoodDensityUnitCombo, GroupsEnum.Density);
        }

        private static void Fill(ComboBox combo, GroupsEnum group)
        {
            // The units of a group stand beside its default unit in the unit catalogue.
            combo.ItemsSource = UnitsHelper.GetDefaultUnit(group, false).Parent.Elements("Unit").ToList();
        }
    }
}
