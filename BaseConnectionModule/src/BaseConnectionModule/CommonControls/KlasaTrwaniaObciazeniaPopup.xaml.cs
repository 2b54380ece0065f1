/*
 * Lets the user pick a load-duration class for an InternalForces object bound as DataContext: one
 * click handler maps whichever of the five buttons was pressed to a LoadClassEnum value, writes it
 * to that object and closes the hosting window.
 */
namespace BaseConnectionModule.CommonControls
{
    /// <summary>
    /// Interaction logic for KlasaTrwaniaObciazeniaPopup.xaml
    /// </summary>
    public partial class KlasaTrwaniaObciazeniaPopup
    {
        public KlasaTrwaniaObciazeniaPopup()
        {
            InitializeComponent();
        }
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Defaults to STALE, so a sender that is not one of the five named buttons still
            // writes STALE.
            Enums.LoadClassEnum newClass = Enums.LoadClassEnum.STALE;

            if (sender is System.Windows.Controls.Button btn)
            {
                if (btn == Stale)
                    newClass = Enums.LoadClassEnum.STALE;
                else if (btn == Dlugotrwale)
                    newClass = Enums.LoadClassEnum.DLUGOTRWALE;
                else if (btn == Sredniotrwale)
                    newClass = Enums.LoadClassEnum.SREDNIOTRWALE;
                else if (btn == Krotkotrwale)
                    newClass = Enums.LoadClassEnum.KROTKOTRWALE;
                else if (btn == Chwilowe)
                    newClass = Enums.LoadClassEnum.CHWILOWE;
            }

            // Without an InternalForces DataContext nothing is written and the window stays open.
            if (DataContext is BusinessObjects.Forces.InternalForces CurrentForce)
            {
                CurrentForce.KlasaTrwaniaObciazenia = newClass;

                // Closes only when the popup is the direct content of a Window.
                if (Parent is System.Windows.Window window)
                    window.Close();
            }
        }
    }
}
