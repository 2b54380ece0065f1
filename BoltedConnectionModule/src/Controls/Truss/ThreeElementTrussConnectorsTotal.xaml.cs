/*
 * Shows bolt totals for two element pairs of a three-element truss, labelling both pairs on
 * construction and passing each pair its own element data whenever this control's data context
 * changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace BoltedConnectionModule.Controls.Truss
{
    /// <summary>
    /// Interaction logic for ThreeElementTrussConnectorsTotal.xaml
    /// </summary>
    public partial class ThreeElementTrussConnectorsTotal : UserControl
    {
        public ThreeElementTrussConnectorsTotal()
        {
            InitializeComponent();
            this.Total1.SetTexts("Bolts for pair 1",true);
            this.Total2.SetTexts("Bolts for pair 2",true);
            // Called for the second pair only, so the first pair keeps its default display.
            this.Total2.HideNMax(true);
            // Each later DataContext assignment re-routes Element1Data and Element2Data to the two
            // child controls.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(ThreeElementTrussConnectorsTotal_DataContextChanged);
        }
       void ThreeElementTrussConnectorsTotal_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A context of any other type yields null, so the children keep their previous
            // contexts.
            var bolt = this.DataContext as BusinessObjects.BoltedTrussTTData;

            if (bolt != null)
            {
                this.Total1.DataContext = bolt.Element1Data;
                this.Total2.DataContext = bolt.Element2Data;
            }
        }
        /// <summary>
        /// Refreshes both pairs, the first pair before the second.
        /// </summary>
        internal void StoreDeletedBolts()
        {
            this.Total1.SetTextsFont();
            this.Total2.SetTextsFont();
        }
        
    }
}
