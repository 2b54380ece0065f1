/*
 * A WPF control for the Kmod factor, with a text box styled according to whether the value is user
 * defined. The constructor attaches the edit icon and range-limits the value through the
 * validation rule. Hyperlinks open a modal popup that shares this control's DataContext.
 * SetKmodStyle sets the text box style from InternalForces.UserDefinedKmod, and the edit button
 * toggles between the same two style resources, so both write the same kmodFactor.Style.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.Resources;
using System.Diagnostics.CodeAnalysis;
using BIMCommonUtils.Validators;


namespace BaseConnectionModule.CommonControls.ForcesControls
{
    /// <summary>
    /// Interaction logic for KmodDefinition.xaml
    /// </summary>
    public partial class KmodDefinition : UserControl
    {
        /// <summary>
        /// Initializes the control, its edit icon and the Kmod range validation.
        /// </summary>
        public KmodDefinition()
        {
            this.InitializeComponent();
            ModifyImage.Source = CommonImagesSources.EditIcon;
            // The bounds come from CommonRanges.MinKmod and MaxKmod, and the value is treated as
            // unitless.
            Utils.SetUpValidation(KmodFactorValidationRule, UnitNames.NoUnit, CommonRanges.MinKmod, CommonRanges.MaxKmod);
        }
        #region Events

        /// <summary>
        /// Hyperlink RequestNavigate method. Opens the popup that belongs to the selected link.
        /// </summary>
        /// <param name="sender">Hyperlink object</param>
        /// <param name="e">RequestNavigateEventArgs</param>
        private void OnHyperlinkRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            UserControl popupControl = null;
            string windowTitle = string.Empty;

            // The link's Uri text, compared as a plain string, selects which popup and window
            // title to use.
            if (e.Uri.ToString() == "BusinessObjects/class5_2.html")
            {
                popupControl = new KlasaTrwaniaObciazeniaPopup();
                windowTitle = BaseConnectionModule.Resources.ForcesTab.KlasaTrwaniaObciazeniaWindowTitle;
            }
            else if (e.Uri.ToString() == "BusinessObjects/usage_class.html")
            {
                popupControl = new KlasaUzytkowaniaKonstrukcjiPopup();
                windowTitle = BaseConnectionModule.Resources.ForcesTab.KlasaUzytkowaniaKonWindowTitle;
            }
            // Sharing the DataContext makes the popup's bindings read and write the same object
            // this control shows.
            popupControl.DataContext = this.DataContext;
            Window popup = ControlsUtil.ConstructPopUp(popupControl, windowTitle);
            // ShowDialog blocks here until the popup is closed.
            popup.ShowDialog();
        }


        #endregion




        /// <summary>
        /// Sets style for kmod control depending on whether Kmod is user defined
        /// </summary>
        public void SetKmodStyle()
        {
            //pobranie stylu walidacji
            Style validationStyle = FindResource("KmodFactorStyle") as Style;
            //pobranie stylu dla domyslnej Kmod
            Style defaultStyle = FindResource("KmodFactorGrayStyle") as Style;
            InternalForces internalForces = DataContext as InternalForces;

            // If either style resource is not found or the DataContext is not InternalForces, the
            // current style is left unchanged.
            if (validationStyle != null && defaultStyle != null && internalForces != null)
            {
                //Ustawianie stylu do textboksa
                if (internalForces.UserDefinedKmod)
                {
                    kmodFactor.Style = validationStyle;
                }
                else
                {
                    kmodFactor.Style = defaultStyle;
                }
            }
        }

        private void EDIT_Click(object sender, RoutedEventArgs e)
        {
            Style style = FindResource("KmodFactorStyle") as Style;
            Style style2 = FindResource("KmodFactorGrayStyle") as Style;

            Button btn = sender as Button;

            if (style != null && style2 != null)
            {
                // Styles are compared by reference, so any style other than KmodFactorStyle (for
                // example the gray one) counts as "not editing". From gray, one click sets
                // KmodFactorStyle with Tag true, and the next click restores gray with Tag false.
                if (kmodFactor.Style != style)
                {
                    kmodFactor.Style = style;
                    btn.Tag = true;
                }
                else
                {
                    kmodFactor.Style = style2;
                    btn.Tag = false;
                }
            }
        }
    }
}
