/*
 * Lets the user pick a structure use class (1, 2 or 3) for an InternalForces object bound as
 * DataContext. Whenever the DataContext changes, the buttons whose numbers appear in
 * AvailableKlasaUzytkowaniaKonstrukcji are enabled; a click then writes the chosen number to the
 * object and closes the hosting window.
 */
namespace BaseConnectionModule.CommonControls
{
    /// <summary>
    /// Logika interakcji dla klasy KlasaUzytkowaniaKonstrukcjiPopup.xaml
    /// </summary>
    public partial class KlasaUzytkowaniaKonstrukcjiPopup
    {

        public KlasaUzytkowaniaKonstrukcjiPopup()
        {
            InitializeComponent();
            DataContextChanged += KlasaUzytkowaniaKonstrukcjiPopup_DataContextChanged;
        }

        private void KlasaUzytkowaniaKonstrukcjiPopup_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (DataContext is BusinessObjects.Forces.InternalForces CurObciazenie)
                SetEnabled(CurObciazenie.AvailableKlasaUzytkowaniaKonstrukcji);
        }

        /// <summary>
        /// Never sets IsEnabled to false, so a button enabled for an earlier DataContext stays
        /// enabled after a later one; numbers other than 1 to 3 are ignored.
        /// </summary>
        private void SetEnabled(System.Collections.Generic.IEnumerable<int> availableClasses)
        {
            foreach (var newClass in availableClasses)
            {
                if (newClass == 1)
                    Klasa1.IsEnabled = true;
                if (newClass == 2)
                    Klasa2.IsEnabled = true;
                if (newClass == 3)
                    Klasa3.IsEnabled = true;
            }
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // 0 is written when the sender is none of the three buttons.
            int newClass = 0;

            if (sender is System.Windows.Controls.Button btn)
            {
                if (btn == Klasa1)
                    newClass = 1;
                else if (btn == Klasa2)
                    newClass = 2;
                else if (btn == Klasa3)
                    newClass = 3;
            }

            if (DataContext is BusinessObjects.Forces.InternalForces CurrentForce)
            {
                CurrentForce.KlasaUzytkowaniaKonstrukcji = newClass;

                // Closes only when the popup is the direct content of a Window.
                if (Parent is System.Windows.Window window)
                    window.Close();
            }
        }
    }
}
