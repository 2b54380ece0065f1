/*
 * Steel-to-timber variant of the bolted connectors layout: it sets up the base viewer as a
 * straight two-bar joint with a steel first element, then fills the base TABS control with five
 * tabs and places it in the control panel. The one steel-timber geometry control is added to the
 * shared geometry list, so both Selected and tab changes refresh validation ranges across that
 * list after the base handling. InitializeControl must run before Selected, which dereferences
 * steelTimberGeometry and general.
 */
using System.Windows;
using System.Windows.Controls;

using BaseConnectionModule.CommonControls;
using BoltedConnectionModule.Controls.DeckTimber;
using BoltedConnectionModule.Controls.TimberTimber;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BoltedConnectionModule.Resources.TimberTimber;

namespace BoltedConnectionModule.Controls.SteelTimber.Layouts
{
    public class BoltedSteelConnectorsLayoutContent : BoltedConnectorsLayoutContent
    {
        public override void InitializeViewer( Border viewerPanel )
        {
            base.InitializeViewer( viewerPanel );
            // A soft cast, so if the base created another viewer type, the steel description and
            // two-bar logic are simply not applied.
            var seperationViewer = viewer as Straight2JoinViewer;
            if (seperationViewer != null)
            {
                seperationViewer.SetDescriptionElement = DescriptionElementEnum.E1Steel;
                seperationViewer.ViewerLogic = new ViewerLogicStraight2Bar( seperationViewer );
            }
        }

        public override void InitializeControl( ScrollViewer controlPanel )
        {
            base.InitializeControl( controlPanel );

            TabItem item = new TabItem();
            item.Header = ConnectorsTabs.General;
            // General settings reuse the deck-timber control; Selected later casts general back to
            // this type.
            general = new DeckTimber.ConnectorsGeneral();
            item.Content = general;
            TABS.Items.Add( item );

            item = new TabItem();
            item.Header = ConnectorsTabs.ConnectorType;
            type = new TimberTimber.ConnectorsType();
            item.Content = type;
            TABS.Items.Add(item);

            item = new TabItem();
            item.Header = ConnectorsTabs.ConnectorTotal;
            total = new ConnectorsTotal();
            item.Content = total;
            TABS.Items.Add(item);

            elementSetItem = new TabItem();
            elementSetItem.Header = ConnectorsTabs.ElementSetPT;
            steelTimberGeometry = new SteelTimberConnectorsGeometry();
            steelTimberGeometry.SetIndex( 1 );
            // Registering the control in geometry is what lets the refresh loops in Selected and
            // TABS_SelectionChanged reach it.
            geometry.Add( steelTimberGeometry );
            elementSetItem.Content = steelTimberGeometry;
            TABS.Items.Add(elementSetItem);

            licationsItem = new TabItem();
            licationsItem.Header = ConnectorsTabs.ConnectorsLocations;
            positions = new PositionOfConnectorsLayout();
            // The position logic uses the straight two-bar viewer type, matching the viewer.
            positions.Logic = new PositionOfConnectorsLayoutLogic(ViewerTypeEnum.Straight2Bar);
            licationsItem.Content = positions;
            TABS.Items.Add(licationsItem);
            // Subscribed only after every tab is added, so the handler never sees a partly built
            // tab set.
            TABS.SelectionChanged += TABS_SelectionChanged;
            controlPanel.Content = TABS;
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        public override void Selected()
        {
            base.Selected();
            steelTimberGeometry.UpdateMaxFieldsVisibility();
            ((DeckTimber.ConnectorsGeneral)general).UpdateBindings();
            foreach( UserControl content in geometry )
            {
                // Entries of other types in geometry are skipped rather than failing the loop.
                var geometryControl = content as SteelTimberConnectorsGeometry;
                if( geometryControl!=null ) geometryControl.RefreshValidationRanges();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        protected override void TABS_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Base handling runs first; ranges are refreshed afterwards on every selection change.
            base.TABS_SelectionChanged(sender, e);
            foreach( UserControl content in geometry )
            {
                var geometryControl = content as SteelTimberConnectorsGeometry;
                if( geometryControl!=null ) geometryControl.RefreshValidationRanges();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        public BoltedSteelConnectorsLayoutContent()
        {
        }

        private TabItem elementSetItem;
        /// <summary>
        /// Kept as a field so Selected can update max-field visibility without searching the
        /// geometry list.
        /// </summary>
        private SteelTimberConnectorsGeometry steelTimberGeometry;
    }
}
