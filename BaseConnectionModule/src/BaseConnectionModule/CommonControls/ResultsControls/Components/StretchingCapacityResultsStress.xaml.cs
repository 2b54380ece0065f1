/*
 * A WPF user control showing the tensile capacity results of one element, bound through its
 * DataContext to an ElementResults object. The constructor builds the XAML, sets the sigma label
 * text and font, sets up the An range validator and the edit icon, and subscribes to DataContext
 * changes. On each change, the titles are formatted with the element's Index, and the main panel
 * is shown only when the tensile capacity result is not NA. SetAnStyle and EDIT_OnClick both
 * switch the An text box between the "AnStyle" and "AnStyleChanged" resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;
using BIMCommonUtils.Converters;
using BIMCommonUtils.Validators;

namespace BaseConnectionModule.CommonControls.ResultsControls.Components
{
    /// <summary>
    /// Interaction logic for StretchingCapacityResultsStress.xaml
    /// </summary>
    public partial class StretchingCapacityResultsStress : UserControl, IAnEditable
    {
        /// <summary>
        /// Konstruktor klasy <see cref="StretchingCapacityResultsStress">StretchingCapacityResultsStress</see>.
        /// </summary>
        public StretchingCapacityResultsStress()
        {
            Timing.StartPoint(Timing.buildResComponentsPoint);

            // InitializeComponent must run first, because the named elements used below
            // (SigmaLabel, AnRangeValidator, ModifyImage) are created by it.
            this.InitializeComponent();

            // Zmiana czcionki robiona w kodzie, ze wzgledu na blad pokazowy VS dla biblioteki standardowej
            this.SigmaLabel.MainText = string.Format("σ\u209C\u2080\u1D48");
            // Limits An input to the range from CommonRanges.AnMin to CommonRanges.AnMax,
            // expressed in the element section area unit.
            Utils.SetUpValidation(this.AnRangeValidator, UnitNames.ElementSectionAreaUnit, CommonRanges.AnMin, CommonRanges.AnMax);

            this.SigmaLabel.MainTextFont = new System.Windows.Media.FontFamily("Cambria Math");

            this.ModifyImage.Source = CommonImagesSources.EditIcon;

            // Runs on every DataContext change, so the labels always follow the currently bound
            // element; for example, with Index 2 each resource format string gets 2 in its
            // placeholder.
            this.DataContextChanged += (o, e) =>
            {
                ElementResults dataContext = this.DataContext as ElementResults;
                // Any context that is not an ElementResults, including null, leaves the labels as
                // they were and collapses the panel.
                if(dataContext != null)
                {
                    this.NosnoscNaRozciaganieTitle.Text = string.Format(ResultsVerificationForm.NosnoscNaRozciaganie, dataContext.Index);
                    this.NettoLabel.Text = string.Format(ResultsVerificationForm.poleNetto, dataContext.Index);
                    this.NettoLabelLrg.Text = string.Format(ResultsVerificationForm.poleNettoLrg, dataContext.Index);
                    this.SigmaLabel.BottomText = string.Format(ResultsVerificationForm.t0d, dataContext.Index);
                    this.ft0dTitle.BottomText = string.Format(ResultsVerificationForm.t0d, dataContext.Index);
                    this.AnTitle.BottomText = string.Format(ResultsVerificationForm.Aindex, dataContext.Index);
                    // Jeżeli wynik obliczeń jest wartością Nie Dotyczy to ukrywamy panel z wszstkimi parametrami.
                    if(dataContext.stretchCapacityResult.Result == ConnectionResultEnum.NA)
                        this.MAINPANEL.Visibility = Visibility.Collapsed;
                    else
                        this.MAINPANEL.Visibility = Visibility.Visible;
                }
                else
                    this.MAINPANEL.Visibility = Visibility.Collapsed;
            };
        }


        /// <summary>
        /// Metoda ustawiajaca odpowiedni styl kontrolki textbox z polem netto przekroju poprzecznego w zaleznosci czy wartosc
        /// jest zdefiniowana przez uzytkownika lub wyliczona przez program.
        /// </summary>
        public void SetAnStyle()
        {
            // Without an ElementResults context, the current style is kept.
            ElementResults dataContext = this.DataContext as ElementResults;
            if(dataContext != null)
            {
                Style An = this.FindResource("AnStyle") as Style;
                Style AnChanged = this.FindResource("AnStyleChanged") as Style;
                // If either resource is not a Style, nothing is changed.
                if(An == null || AnChanged == null)
                    return;
                // A user-defined An gets the changed style, so it looks different from the value
                // the program calculated.
                if(dataContext.UserDefinedAn)
                    this.An.Style = AnChanged;
                else
                    this.An.Style = An;
            }
        }

        /// <summary>
        /// Handler metody odpowiedzialnej za zmiane trybu edytowania A<sub>n</sub>.
        /// </summary>
        /// <param name="sender">Obiekt sender.</param>
        /// <param name="e">Parametry zdarzenia.</param>
        private void EDIT_OnClick(object sender, RoutedEventArgs e)
        {
            Style An = this.FindResource("AnStyle") as Style;
            Style AnChanged = this.FindResource("AnStyleChanged") as Style;
            Button button = sender as Button;
            if(An == null || AnChanged == null)
                return;

            // Any style other than AnStyleChanged counts as not editing, so the first click
            // switches to editing and the next click switches back.
            if(this.An.Style != AnChanged)
            {
                this.An.Style = AnChanged;
                // The button's Tag records the current edit mode as a bool.
                button.Tag = true;
            }
            else
            {
                this.An.Style = An;
                button.Tag = false;
            }
        }
    }
}
