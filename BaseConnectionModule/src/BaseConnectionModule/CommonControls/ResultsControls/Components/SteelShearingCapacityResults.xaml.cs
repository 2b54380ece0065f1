/*
 * Shows a steel element's shear capacity results and lets the user switch the An field between two
 * styles. When the DataContext changes, the handler fills in the title and labels, and it hides
 * the main panel when the context is missing or the result is NA. SetAnStyle chooses the An style
 * from the context's UserDefinedAn flag. The edit button flips between the same two styles and
 * records the choice in its Tag.
 */
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;

namespace BaseConnectionModule.CommonControls.ResultsControls.Components
{
    public partial class SteelShearingCapacityResults : UserControl, IAnEditable
    {
        public SteelShearingCapacityResults()
        {
            InitializeComponent();
            ModifyImage.Source = CommonImagesSources.EditIcon;
            // Because of this subscription, the titles and panel visibility follow every later
            // DataContext assignment.
            DataContextChanged += SteelShearingCapacityResults_DataContextChanged;
            Utils.SetUpValidation(AnRangeValidator, UnitNames.ElementSectionAreaUnit, CommonRanges.AnMin, CommonRanges.AnMax);
        }

        void SteelShearingCapacityResults_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A DataContext that is null or of another type goes to the else branch and collapses
            // the panel.
            SteelElementResults elementResults = DataContext as SteelElementResults;

            if (elementResults != null)
            {
                // The element's Index is placed into the title format, so each element's panel
                // shows its own number.
                NosnoscNaScinanieTitle.Text = string.Format(ResultsVerificationForm.NosnoscNaScinanie, elementResults.Index);
                NettoLabel.Text = ResultsVerificationForm.AnettoDesc;
                NettoLabelLrg.Text = ResultsVerificationForm.AnettoDescLrg;
                // The panel is shown again whenever a later DataContext applies.
                if (elementResults.steelShearCapacityResult.Result == ConnectionResultEnum.NA)
                {
                    MAINPANEL.Visibility = Visibility.Collapsed;
                }
                else
                {
                    MAINPANEL.Visibility = Visibility.Visible;
                }
            }
            else
            {
                MAINPANEL.Visibility = Visibility.Collapsed;
            }
        }

        public void SetAnStyle()
        {
            // If either style resource is not found, or the context is not ElementResults, An
            // keeps its current style.
            Style defaultStyle = this.FindResource("StyleObliczone") as Style;
            Style style = this.FindResource("StyleZaLeconeParametry") as Style;
            ElementResults elementResults = DataContext as ElementResults;

            if (defaultStyle != null && style != null)
            {
                if (elementResults != null)
                {
                    // A user-defined An gets StyleObliczone, the style the edit button sets
                    // together with Tag true.
                    if (elementResults.UserDefinedAn)
                    {
                        An.Style = defaultStyle;
                    }
                    else
                    {
                        An.Style = style;
                    } 
                }
            }
        }
        private void EDIT_Click(object sender, RoutedEventArgs e)
        {
            Style style = this.FindResource("StyleObliczone") as Style;
            Style currentStyle = this.FindResource("StyleZaLeconeParametry") as Style;
            Button editButton = EDIT;
            if (style != null && currentStyle != null)
            {
                // This compares style references, so any style other than StyleObliczone,
                // including one set elsewhere, switches An to StyleObliczone.
                if (An.Style != style)
                {
                    An.Style = style;

                    // Tag is true while An shows StyleObliczone and false after the toggle back.
                    editButton.Tag = true;
                }
                else
                {
                    An.Style = currentStyle;

                    editButton.Tag = false;
                }
            }
        }
    }
}
