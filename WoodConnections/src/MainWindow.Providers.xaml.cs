/*
 * Declares a Providers enum nested in MainWindow, naming five data sources: wood profiles, bolts,
 * and wood, timber plate and steel materials.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;


using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using WoodConnections.BusinessObjects;
using WoodConnections.Splash;
using CommonControls;

namespace WoodConnections
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The members have implicit values 0 to 4 in declaration order, so reordering them changes
        /// their numbers.
        /// </summary>
        public enum Providers
        {
            WoodProfiles,
            BoltsProvider,
            WoodMaterialsProvider,
            TimberPlateMaterialsProvider,
            SteelMaterialsProvider
        }
    }
}
