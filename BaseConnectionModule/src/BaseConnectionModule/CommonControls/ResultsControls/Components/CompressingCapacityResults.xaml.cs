/*
 * Refreshes the compressing capacity panel whenever the DataContext changes. It fills the title
 * from a resource format string and the element's Index. It shows MAINPANEL unless the compressive
 * result is NA or the context is not an ElementResults.
 */
using System;
using System.Linq;
using BaseConnectionModule.Resources;
using BaseConnectionModule.BusinessObjects.Results;
using System.Windows;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.CommonControls.ResultsControls.Components
{
    /// <summary>
    /// Logika interakcji dla klasy CompressingCapacityResults.xaml
    /// </summary>
    public partial class CompressingCapacityResults
    {
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ElementResults result = this.DataContext as ElementResults;
            // Any DataContext that is not an ElementResults, including null, collapses the panel
            // and leaves the title unchanged.
            if (result == null)
            {
                this.MAINPANEL.Visibility = Visibility.Collapsed;
                return;
            }

            this.NosnoscNaSciskanieTitle.Text = string.Format(ResultsVerificationForm.NosnoscNaSciskanie, result.Index);

            // Only NA hides the panel, and every other result value makes it visible again.
            if (result.compressiveCapacityResult.Result == ConnectionResultEnum.NA)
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
