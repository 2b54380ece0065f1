/*
 * Shows connector totals for three truss elements. The constructor labels the three child totals
 * and hides the NMax part on the first and third. When the control's data context becomes a
 * BoltedTrussTTData, each child gets its own element's data. Update refreshes the child texts'
 * fonts.
 */
using System.Windows.Controls;

using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.Controls.TimberTimber;
using BoltedConnectionModule.Resources;
using TrussConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.Controls.Truss
{
    public partial class FourElementTrussConnectorsTotal : UserControl
    {
        public FourElementTrussConnectorsTotal()
        {
            InitializeComponent();

            Total1.SetTexts("Element 1", true);
            Total2.SetTexts("Element 2", true);
            Total3.SetTexts("Element 3", true);

            DataContextChanged += FourElementTrussConnectorsTotal_DataContextChanged;

            Total1.HideNMax(true);
            Total3.HideNMax(true);

        }

        void FourElementTrussConnectorsTotal_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var data = DataContext as BoltedTrussTTData;

            // A null or other data context leaves the children's contexts as they were.
            if (data == null) return;

            Total1.DataContext = data.Element1Data;
            Total2.DataContext = data.Element2Data;
            Total3.DataContext = data.Element3Data;
        }

        public void Update()
        {
            Total1.SetTextsFont();
            Total2.SetTextsFont();
            Total3.SetTextsFont();
        }
    }
}
