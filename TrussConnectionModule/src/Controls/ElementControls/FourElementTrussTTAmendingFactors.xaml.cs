/*
 * Shows amending factors for four truss elements and a shared gamma panel. The constructor fills
 * the gamma panel's symbol and description texts once, and each later data context change to a
 * TrussTTData hands every element panel its own element object.
 */
namespace TrussConnectionModule.Controls.ElementControls {
    using BaseConnectionModule.BusinessObjects;
    using System.Windows;
    using System.Windows.Controls;
    
    
    /// <summary>
    /// FourElementTrussTTAmendingFactors
    /// </summary>
    public partial class FourElementTrussTTAmendingFactors : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// FourElementTrussTTAmendingFactors
        /// </summary>
        public FourElementTrussTTAmendingFactors() {
            // Must run first, because the named child controls used below exist only after the
            // markup is loaded.
            this.InitializeComponent();
            this.DataContextChanged += this.TrussTTAmendingFactors_DataContextChanged;
            // Every format placeholder gets an empty string, so the texts show without their index
            // parts.
            this.GammaComponents.SetYm1Desc(string.Format(TrussConnectionModule.Resources.Elements.gammaMdSymbol4El, "", "", ""), string.Format(TrussConnectionModule.Resources.Elements.gammaMdDesc4El, "", "", ""), string.Format(TrussConnectionModule.Resources.Elements.gammaMdDesc4ElLrg, "", "", ""));
            this.GammaComponents.SetYm2Desc(string.Format(TrussConnectionModule.Resources.Elements.gammaMdSymbolBottom, ""), string.Format(TrussConnectionModule.Resources.Elements.gammaMdDesc4ElBaseElement, ""), string.Format(TrussConnectionModule.Resources.Elements.gammaMdDesc4ElBaseElementLrg, ""));
        }
        
        protected void TrussTTAmendingFactors_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            TrussConnectionModule.BusinessObjects.TrussTTData data = this.DataContext as TrussConnectionModule.BusinessObjects.TrussTTData;
            // Any other data context, including null, leaves the child panels bound as before.
            if ((data != null)) {
                // Needs at least three connection modules that cast to ConnectionData, each with
                // an element at index zero.
                this.El1Amendings.DataContext = ((ConnectionData)data.ConnectionModules[0]).Elements[0];
                this.El2Amendings.DataContext = ((ConnectionData)data.ConnectionModules[1]).Elements[0];
                this.El3Amendings.DataContext = ((ConnectionData)data.ConnectionModules[2]).Elements[0];
                // The fourth panel takes the truss data's own element at index one, not a
                // connection module's.
                this.El4Amendings.DataContext = data.Elements[1];
                this.GammaComponents.DataContext = data;
            }
        }
    }
}
