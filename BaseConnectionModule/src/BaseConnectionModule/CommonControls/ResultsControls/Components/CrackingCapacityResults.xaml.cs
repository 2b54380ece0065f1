using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Resources;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.CommonControls.ResultsControls.Components
{
    /// <summary>
    /// Interaction logic for CrackingCapacityResults.xaml
    /// </summary>
    public partial class CrackingCapacityResults : UserControl
    {
        public CrackingCapacityResults()
        {
            InitializeComponent();
            // The subscription is made after InitializeComponent, so the handler runs only for
            // DataContext changes from then on. A context set inside the XAML load would not be
            // handled here.
            this.DataContextChanged += ResultsControl_DataContextChanged;
        }

        private void ResultsControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ElementResults result = this.DataContext as ElementResults;

            // A null or non-ElementResults context leaves the title and panel visibility
            // unchanged, unlike the shear panel, which collapses.
            if (result == null) return;

            this.NosnoscNaPekanieTitle.Text = string.Format(ResultsVerificationForm.NosnoscNaPekanieTitle, result.Index);

            // The title is filled before this check, so it is set even when the details are then
            // hidden. Any other result shows MAINPANEL again.
            if (result.crackCapacityResult.Result == ConnectionResultEnum.NA)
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
