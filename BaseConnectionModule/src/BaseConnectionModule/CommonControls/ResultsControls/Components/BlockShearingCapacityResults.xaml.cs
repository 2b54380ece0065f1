/*
 * Shows the block shear capacity panel for one ElementResults object taken from the DataContext.
 * The constructor builds the XAML elements and then subscribes to DataContextChanged. The handler
 * fills the title and symbol labels from ResultsVerificationForm resources, then shows or hides
 * MAINPANEL based on the result's state.
 */
using System;
using System.Linq;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;
using System.Windows;

namespace BaseConnectionModule.CommonControls.ResultsControls.Components
{
    /// <summary>
    /// Interaction logic for BlockShearingCapacityResults.xaml
    /// </summary>
    public partial class BlockShearingCapacityResults 
    {
        private static void PrepareComponent(object component) { }

        public BlockShearingCapacityResults()
        {
            PrepareComponent(this);
            InitializeComponent();
            // The handler writes to named elements such as MAINPANEL, which only exist after
            // InitializeComponent, so it is attached afterwards.
            this.DataContextChanged += this.OnDataContextChanged;
        }

        /// <summary>
        /// Runs on every DataContext change. A null or not-applicable element hides the panel and
        /// an applicable one shows it again.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ElementResults elementResults = this.DataContext as ElementResults;
            if (elementResults == null)
            {
                MAINPANEL.Visibility = Visibility.Collapsed;
                return;
            }

            // The Index value is passed as the first format argument of the resource title string.
            NosnoscNaScinanieBlokoweTitle.Text = string.Format(ResultsVerificationForm.NosnoscNaScinanieBlokoweTitle, elementResults.Index);
            // FbsRdSymbol gets separate main and subscript-style bottom text, while NSymbol only
            // gets its main text.
            FbsRdSymbol.MainText = ResultsVerificationForm.FbsRdSymbol;
            FbsRdSymbol.BottomText = ResultsVerificationForm.FbsRdIndex;
            NSymbol.MainText = ResultsVerificationForm.nSymbol;

            // The labels are filled before this check, so a collapsed panel still holds the
            // current element's text.
            if (elementResults.blockShearCapacityResult.Result == ConnectionResultEnum.NA)
            {
                MAINPANEL.Visibility = Visibility.Collapsed;
            }
            else
            {
                MAINPANEL.Visibility = Visibility.Visible;
            }
        }
    }
}
