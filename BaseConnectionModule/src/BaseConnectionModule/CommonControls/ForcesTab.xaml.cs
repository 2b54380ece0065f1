/*
 * A WPF user control for entering internal forces and kmod factors. The constructor binds the
 * control to itself, sets unit-and-range validation on the force, torque and kmod inputs, and
 * hooks the three force text boxes. Any edit to those boxes, or a new DataContext, reruns the
 * shared ForcesValidationLogic over the three force validators. Hyperlinks open modal popups that
 * share the same DataContext. Two methods switch the kmodFactor element between styles: one by the
 * model's UserDefinedKmod flag, the other by the edit button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.CommonControls.ForcesControls;
using BIMCommonUtils;
using BaseConnectionModule.Resources;
using ForcesTabResources = BaseConnectionModule.Resources.ForcesTab;

namespace BaseConnectionModule.CommonControls
{
    /// <summary>
    /// Interaction logic for ForcesTab.xaml
    /// </summary>
    public partial class ForcesTab : UserControl
    {
        public ForcesTab()
        {
            // Assigned before the DataContextChanged handler is attached, so this initial
            // self-assignment does not trigger the validation logic; a later context set by a
            // parent does.
            this.DataContext = this;
            InitializeComponent();
            this.DataContextChanged += ForceControlTemplate_DataContextChanged;
            this.NForceValidator.BackOffset = 0;
            this.VzForceValidator.BackOffset = 0;
            this.MyForceValidator.BackOffset = 0;
            Utils.SetUpValidation(NForceValidationRule, UnitNames.ForceUnit, CommonRanges.MinN, CommonRanges.MaxN);
            Utils.SetUpValidation(VForceValidationRule, UnitNames.ForceUnit, CommonRanges.MinV, CommonRanges.MaxV);
            Utils.SetUpValidation(MTorqueValidationRule, UnitNames.TorqueUnit, CommonRanges.MinM, CommonRanges.MaxM);
            Utils.SetUpValidation(KmodFactorValidationRule, UnitNames.NoUnit, CommonRanges.MinKmod, CommonRanges.MaxKmod);
            Utils.SetUpValidation(KmodFactor2ValidationRule, UnitNames.NoUnit, CommonRanges.MinKmod, CommonRanges.MaxKmod);
            Utils.SetUpValidation(KmodFactor3ValidationRule, UnitNames.NoUnit, CommonRanges.MinKmod, CommonRanges.MaxKmod);
            this.TBNForce.TextChanged += ForceControl_TextChanged;
            this.TBVzForce.TextChanged += ForceControl_TextChanged;
            this.TBMyForce.TextChanged += ForceControl_TextChanged;

            // Both labels get the same text, built from the resource format with "k" as its
            // argument.
            k1Name.BottomText = string.Format(ForcesTabResources.modEditable, "k");
            k2Name.BottomText = string.Format(ForcesTabResources.modEditable, "k");
            ModifyImage.Source = CommonImagesSources.EditIcon;
        }

        private void ForceControl_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every keystroke in any of the three force boxes, so all three validators are
            // re-evaluated together against the current DataContext.
            ForcesValidationLogic.SetUpLogic(NForceValidator, VzForceValidator, MyForceValidator, this.DataContext);
        }

        void ForceControlTemplate_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Re-evaluates the validators when the bound object is replaced, so they reflect the
            // new forces rather than the previous ones.
            ForcesValidationLogic.SetUpLogic(NForceValidator, VzForceValidator, MyForceValidator, DataContext);

        }

        void  L_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Windows.Controls.UserControl window = null;
            string title = "";
            Window pop;
            // The hyperlink's Uri text selects which popup control to build and which resource
            // title to show.
            switch (e.Uri.ToString())
            {
                case "UseClassPopUp":
                    window = new KlasaUzytkowaniaKonstrukcjiPopup();
                    title = ForcesTabResources.KlasaUzytkowaniaKonWindowTitle;
                    break;
                case "DurationClassPopUp":
                    window = new KlasaTrwaniaObciazeniaPopup();
                    title = ForcesTabResources.KlasaTrwaniaObciazeniaWindowTitle;
                    break;
            }
            // The popup binds to the same object as this tab, and ShowDialog blocks until the
            // dialog is closed.
            window.DataContext = this.DataContext;
            pop = ControlsUtil.ConstructPopUp(window,title);
            pop.ShowDialog();
        }

        /// <summary>
        /// Leaves the style unchanged when DataContext is not InternalForces or a resource is not a
        /// Style. Otherwise UserDefinedKmod true gives InvalidStyle and false gives ValidStyle.
        /// </summary>
        public void SetKmodStyle()
        {
            var forces = this.DataContext as InternalForces;
            if (forces == null) return;
            var kmodUserDefinedStyle =
                  this.FindResource("InvalidStyle") as Style;
            var kmodFactoryDefStyle =
                this.FindResource("ValidStyle") as Style;

            if (kmodUserDefinedStyle == null)
                return;
            if (kmodFactoryDefStyle == null)
                return;

            if (forces.UserDefinedKmod)
            {
                this.kmodFactor.Style = kmodUserDefinedStyle;
            }
            else
            {
                this.kmodFactor.Style = kmodFactoryDefStyle;
            }

        }

        /// <summary>
        /// Toggles edit mode. If kmodFactor has the "on" style it gets the "off" style and the
        /// button's Tag becomes false. Any other current style, including those set by
        /// SetKmodStyle, switches to "on" with Tag true.
        /// </summary>
        private void E_Edit_SetStyle(object sender, RoutedEventArgs e)
        {
            var kmodUserDefinedStyle =
                  this.FindResource("TurnOnLegacyEditMode") as Style;
            var kmodFactoryDefStyle =
                this.FindResource("TurnOffLegacyEditMode") as Style;

            var button = sender as Button;

            if (kmodUserDefinedStyle == null)
                return;
            if (kmodFactoryDefStyle == null)
                return;
            if (this.kmodFactor.Style == kmodUserDefinedStyle)
            {
                this.kmodFactor.Style = kmodFactoryDefStyle;
                button.Tag = false;
                return;
            }

            this.kmodFactor.Style = kmodUserDefinedStyle;

            button.Tag = true;
        }
    }
}
