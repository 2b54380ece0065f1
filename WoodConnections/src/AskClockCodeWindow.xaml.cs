/*
 * Dialog whose OK handler checks a protection object stored in application properties: for the
 * dongle type it asks a second stored object to verify the dongle, shuts the application down on
 * failure, then closes the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using NorvaRo.Licensing;
using NorvaRo.Licensing.Interface;

namespace WoodConnections
{
  /// <summary>
  /// Interaction logic for AskClockCodeWindow.xaml
  /// </summary>
  public partial class AskClockCodeWindow : Window
  {
    public AskClockCodeWindow()
    {
      InitializeComponent();
    }

    private void buttonOK_Click(object sender, RoutedEventArgs e)
    {
      // Both property keys must be filled beforehand with CProtG objects; otherwise the as-casts
      // give null and the method calls throw.
      CProtG protection = Application.Current.Properties["protectionKeyA"] as CProtG;
      if (protection.CProtGType() == NorvaRo.Licensing.ProtStruct.PROT_TYP.PROT_TYP_DONGLE)
      {
        CProtG dongleProtection = Application.Current.Properties["protectionKeyB"] as CProtG;
        if (!dongleProtection.CProtGDongle())
        {
          Application.Current.Shutdown();
        }
      }
      this.Close();                     // exit this window
    }
  }
}
