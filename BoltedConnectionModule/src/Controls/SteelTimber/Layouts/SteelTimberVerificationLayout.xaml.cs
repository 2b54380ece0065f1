/*
 * Supplies the verification page for a steel-timber connection, relying on
 * SteelVerificationLayoutContent for everything except the viewer. The Straight2JoinViewer here
 * shows loads and connector dimensions instead of symbolic dimensions, and it draws connectors as
 * bolts. When the selection changes, the base layout handles its own part first, and then the
 * viewer receives the new ConnectionData.
 */
using System.Windows;
using System.Windows.Controls;

using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.CommonControls.BaseLayouts;
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Controls.Viewers.Logic;

namespace BoltedConnectionModule.Controls.SteelTimber.Layouts
{
    public class SteelTimberVerificationLayout : SteelVerificationLayoutContent
    {
        #region "Modify here !!!"
        /// <summary>
        /// Set only in InitializeViewer, which must run before LayoutDataContextChanged uses this
        /// field.
        /// </summary>
        Straight2JoinViewer _viewer;
        #endregion

        #region "Do not modify !!!"

        /// <summary>
        /// inicializing viewer
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void InitializeViewer(Border viewerPanel)
        {
            _viewer = new Straight2JoinViewer();
            _viewer.SetDescriptionElement = DescriptionElementEnum.E1Steel;
            _viewer.VisibleLoad = true;
            // Unlike the forces layout, this layout turns off symbolic dimensions and shows
            // connector dimensions, set on the next line.
            _viewer.VisibleDimensionAsSymbol = false;
            _viewer.VisibleDimensionForConnectors = true;
            // Connectors are drawn as bolts.
            _viewer.DrawConnector = DrawConnectorEnum.Bolt;
            _viewer.ViewerLogic = new ViewerLogicStraight2Bar(_viewer);

            viewerPanel.Child = _viewer;
        }

        /// <summary>
        /// getting viewer
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override UserControl GetViewer()
        {
            return _viewer;
        }

        /// <summary>
        /// Method fired when connector's data changes on the connection selector.
        /// Its data context is inherited from the selected
        /// node data context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void LayoutDataContextChanged(object sender,
                      DependencyPropertyChangedEventArgs e,
                      Border viewerPanel,
                      ScrollViewer controlsPanel)
        {
            // Null when the new value is not ConnectionData, so the viewer is cleared rather than
            // left showing the previous connection.
            var timberAngledMpvJoint = (e.NewValue as ConnectionData);

            // The base method receives the original event arguments rather than the cast value, so
            // its handling sees the same new value.
            base.LayoutDataContextChanged(sender, e, viewerPanel, controlsPanel);
            _viewer.DataContext = timberAngledMpvJoint;
        }
        #endregion
    }
}
