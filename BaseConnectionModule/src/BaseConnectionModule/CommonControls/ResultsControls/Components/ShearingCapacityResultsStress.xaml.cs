/*
 * Displays shear stress results for one element in a WPF control and updates them each time its
 * DataContext changes. The handler reads an ElementResults, puts the element's index into the
 * section title and the Td and Fvd captions, and hides the main panel when there is no result or
 * the shear check is NA.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Resources;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.CommonControls.ResultsControls.Components
{
    /// <summary>
    /// Interaction logic for ShearingCapacityResultsStress.xaml
    /// </summary>
    public partial class ShearingCapacityResultsStress : UserControl
    {
        public ShearingCapacityResultsStress()
        {
            InitializeComponent();
            this.DataContextChanged += ResultsControl_DataContextChanged;
            // string.Format with no arguments returns the text unchanged; this caption does not
            // depend on the result, so it is set once here.
            this.TdTitle.MainText = string.Format("Td [MPa]:");
            this.TdTitle.MainTextFont = new FontFamily("Arial");
        }

        private void ResultsControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ElementResults result = this.DataContext as ElementResults;

            // A DataContext of any other type also arrives as null through 'as', and collapsing
            // the panel stops a previous element's values from staying visible.
            if (result == null)
            {
                this.MAINPANEL.Visibility = Visibility.Collapsed;
                return;
            }

            // result.Index is put into each resource format string, so the titles name the element
            // the values belong to.
            this.NosnoscNaScinanieTitle.Text = string.Format(ResultsVerificationForm.NosnoscNaScinanie, result.Index);
            this.TdTitle.BottomText = string.Format(ResultsVerificationForm.maxNaprezenieScinajaceIndex, result.Index);
            this.FvdTitle.BottomText = string.Format(ResultsVerificationForm.wytrzymDrewnaNaScinanieIndex, result.Index);

            // This hides an already-filled panel for NA and shows it again for a later result
            // that applies.
            if (result.shearCapacityResult.Result == ConnectionResultEnum.NA)
            {
                this.MAINPANEL.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.MAINPANEL.Visibility = Visibility.Visible;
            }
        }
    }
}
