/*
 * A WPF user control that shows a steel element's tension capacity result and lets the user switch
 * the An text box between styles. Whenever the DataContext changes, three labels are filled with
 * the element's Index, and the main panel is collapsed unless the context is a SteelElementResults
 * whose result is not NA. SetAnStyle sets the box's style from the UserDefinedAn flag, and
 * EDIT_Click toggles it, recording the new state in the clicked button's Tag.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Resources;

namespace BaseConnectionModule.CommonControls.ResultsControls.Components
{
    /// <summary>
    /// Interaction logic for StretchingForcesCapacityResult.xaml
    /// </summary>
    public partial class StretchingForcesCapacityResult : UserControl, IAnEditable
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public StretchingForcesCapacityResult()
        {
            InitializeComponent();
            ModifyImage.Source = CommonImagesSources.EditIcon;
            // The An range validator gets the element-section-area unit and the CommonRanges AnMin
            // to AnMax bounds.
            Utils.SetUpValidation(AnRangeValidator, UnitNames.ElementSectionAreaUnit, CommonRanges.AnMin, CommonRanges.AnMax);

            // The handler is attached in the constructor, so the labels and panel visibility are
            // rebuilt on every later DataContext assignment.
            this.DataContextChanged += delegate(object sender, DependencyPropertyChangedEventArgs args)
            {
                SteelElementResults e = this.DataContext as SteelElementResults;
                if (e != null)
                {
                    // Each resource string is a format pattern whose placeholder receives the
                    // element's Index.
                    NettoLabel1.Text = string.Format(BaseConnectionModule.Resources.ResultsVerificationForm.poleNetto, e.Index);
                    NettoLabel1Lrg.Text = string.Format(BaseConnectionModule.Resources.ResultsVerificationForm.poleNettoLrg, e.Index);
                    NosnoscNaRozciaganieTitle.Text = string.Format(BaseConnectionModule.Resources.ResultsVerificationForm.NosnoscNaRozciaganie, e.Index);
                    // The panel is hidden when the check returns NA (or the context is not
                    // SteelElementResults) and shown again when a later DataContext applies.
                    if (e.stretchForcesCapacityResult.Result == ConnectionResultEnum.NA)
                    {
                        MAINPANEL.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        MAINPANEL.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                else
                {
                    MAINPANEL.Visibility = System.Windows.Visibility.Collapsed;
                }
            };
        }
        #endregion

        /// <summary>
        /// The style is left unchanged if either style resource cannot be found or the DataContext
        /// is not an ElementResults.
        /// </summary>
        public void SetAnStyle()
        {
            Style Enormal = this.FindResource("OperationTextBox") as Style;
            Style Ediff = this.FindResource("OperationTextBoxYellow") as Style;
            var stretchResult = this.DataContext as ElementResults;
            if (Enormal != null && Ediff != null && stretchResult != null)
            {
                // A user-defined An gets the plain style, and a non-user-defined one gets the
                // yellow style.
                if (stretchResult.UserDefinedAn)
                {
                    An.Style = Enormal;
                }
                else
                    An.Style = Ediff;
            }
        }

        private void EDIT_Click(object sender, RoutedEventArgs e)
        {
            Style Enormal = this.FindResource("OperationTextBox") as Style;
            Style Ediff = this.FindResource("StretchingAnEdit") as Style;
            Button editBT = sender as Button;

            if (Enormal != null && Ediff != null)
            {
                // Any style other than OperationTextBox, including the yellow one from SetAnStyle,
                // switches to OperationTextBox and sets Tag to true. Otherwise the box switches to
                // StretchingAnEdit and Tag becomes false.
                if (An.Style != Enormal)
                {
                    An.Style = Enormal;
                    editBT.Tag = true;
                }
                else
                {
                    An.Style = Ediff;
                    editBT.Tag = false;
                }
            }
        }

    }
}
