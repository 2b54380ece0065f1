using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.CommonControls.ResultsControls;
using BaseConnectionModule.Resources;
using System.Security;
using System.Security.Permissions;
using System.Windows.Controls;

namespace BaseConnectionModule.CommonControls.BaseLayouts
{
    /// <summary>
    /// Representa la base de la capa de control que contiene los resultados de las verificaciones
    /// </summary>
    public abstract class VerificationLayoutContent : LayoutContent
    {
        /// <summary>
        /// Primer módulo para los resultados
        /// </summary>
        protected ResultEcForm1 form1;
        /// <summary>
        /// Segundo módulo para los resultados
        /// </summary>
        protected ElementResult form2;
        /// <summary>
        /// Tercer módulo para los resultados
        /// </summary>
        protected ElementResult form3;

        /// <summary>
        /// Only created when result tabs are enabled; otherwise it stays null and the control panel
        /// is left untouched.
        /// </summary>
        private TabControl tabControl;

        /// <summary>
        /// Inicializa los resultados en el panel
        /// </summary>
        /// <param name="controlPanel">Panel en donde se desplegarán los resultados</param>
        public override void InitializeControl(System.Windows.Controls.ScrollViewer controlPanel)
        {
            TabItem tb;
            if (Utilities.ModuleSettings.UseResultTabs())
            {
                //Inicializa es Tabcontrol
                tabControl = new TabControl();

                //Se agregan los tabs de manera manual sin utilizar binding
                //Esto es muy poco comdún en el desarrollo pero nos ayuda a mostrar varios resultados en un mismo control de una manera ordenada
                tb = new TabItem();
                // form1, form2 and form3 are expected to be assigned before this runs; form2 and
                // form3 are used here without a null check.
                tb.Content = form1;
                tb.Header = CommonStrings.ResultsTab1Header;
                tabControl.Items.Add(tb);

                tb = new TabItem();
                tb.Content = form2;
                form2.BuildControl();
                // The header is formatted with an empty name, so both element tabs start with the
                // same text.
                tb.Header = string.Format(CommonStrings.ResultsTabOtherHeader, "");
                tabControl.Items.Add(tb);

                tb = new TabItem();
                tb.Content = form3;
                // Only the third tab's form gets Cracking set, and it is set before BuildControl
                // so the build can use it.
                form3.Cracking = true;
                form3.BuildControl();
                tb.Header = string.Format(CommonStrings.ResultsTabOtherHeader, "");
                tabControl.Items.Add(tb);

                //se agrega el evento para cambiar entre tabs
                tabControl.SelectionChanged += TABS_SelectionChanged;
                // Nothing is added to the panel when result tabs are disabled.
                controlPanel.Content = tabControl;
            }
        }

        /// <summary>
        /// Cambia los estilos entre el form 2 y el form 3 (local - otro)
        /// </summary>
        protected void TABS_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Both forms are rebuilt and restyled together on every tab change, so their styles
            // stay consistent with each other.
            if (form2 != null && form3 != null)
            {
                this.form2.BuildControl();
                this.form3.BuildControl();
                this.form2.SetAnStyle();
                this.form3.SetAnStyle();
            }
        }

        /// <summary>
        /// Evento cambió en el contexto de Binding del layout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="viewerPanel">Panel del control del Viewer</param>
        /// <param name="controlsPanel">Panel del control de estilos</param>
        public override void LayoutDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e, System.Windows.Controls.Border viewerPanel, System.Windows.Controls.ScrollViewer controlsPanel)
        {
            ConnectionData data = null;

            // Any data context that is not a ConnectionData clears all three forms.
            data = e.NewValue as ConnectionData;

            if (data == null)
            {
                form1.DataContext = null;
                form2.DataContext = null;
                form3.DataContext = null;
            }
            else
            {
                // The cast throws if Results is set but is not a GeneralResults.
                GeneralResults results = (GeneralResults) data.Results;
                form1.DataContext = results.Common;
                // form2 is bound to Element1 without a null check; form3 is cleared when Element2
                // is null so it shows no stale element.
                form2.DataContext = results.Element1;
                //Si es que existe el resultado del elemento 2 entoces tambien hay un form3
                if (results.Element2 != null)
                    form3.DataContext =  results.Element2;
                else
                    form3.DataContext = null;
            }
            
        }

        /// <summary>
        /// Selecciona y realiza chequeos en los controles
        /// </summary>
        public override void Selected()
        {
            // The base selection runs first; the forms are then rebuilt and restyled the same way
            // as on a tab change.
            base.Selected();
            if (form2 != null && form3 != null)
            {
                form2.BuildControl();
                form3.BuildControl();
                form2.SetAnStyle();
                form3.SetAnStyle();
            }
        }
    }
}
