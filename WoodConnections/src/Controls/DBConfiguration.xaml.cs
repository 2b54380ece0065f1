/*
 * Fills five combo boxes with the available bolt, wood material, wood profile, timber plate
 * material and steel material databases, and keeps a shared Settings resource in step with the
 * user's choices. Each selection handler stores the chosen database id in Settings, then writes
 * that id into the first method parameter of the matching ObjectDataProvider resource, so lists
 * bound to that provider are filtered by the chosen database. The configuration grid is disabled
 * when ProcessHelper reports that this is not the first instance.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.DB;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace WoodConnections.Controls
{
    /// <summary>
    /// Interaction logic for DBConfiguration.xaml
    /// </summary>
    public partial class DBConfiguration : UserControl
    {
        public DBConfiguration()
        {
            BoltStorage boltStorage;
            MaterialStorage woodStorage;
            ProfileStorage profileStorage;
            TimberPlatesMaterialsStorage timberPlateStorage;
            MaterialStorage steelStorage;

            // A local null value stops the control from inheriting its parent's DataContext.
            this.DataContext = null;
            InitializeComponent();

            boltStorage = new BoltStorage();
            // Combo boxes exist only after InitializeComponent, so item sources are assigned here.
            dbBoltsCombo.ItemsSource = boltStorage.GetBoltsDatabases(false);
            woodStorage = new MaterialStorage();
            dbWoodMaterialsCombo.ItemsSource = woodStorage.GetMaterialDatabases(false);
            profileStorage = new ProfileStorage();
            dbWoodProfilesCombo.ItemsSource = profileStorage.GetWoodProfilesDatabases(false);
            timberPlateStorage = new TimberPlatesMaterialsStorage();
            dbTimberPlateMaterialCombo.ItemsSource = timberPlateStorage.GetMaterialDatabases(false);
            steelStorage = new MaterialStorage();
            dbSteelMaterialsCombo.ItemsSource = steelStorage.GetSteelMaterialDatabases(false);

            // Only the first running instance may change these settings; other instances see the
            // grid disabled.
            if (!ProcessHelper.IsTheFirstInstance())
                Grid.IsEnabled = false;
        }

        /// <summary>
        /// Sets filter
        /// </summary>
        /// <param name="parameter">Filter name</param>
        /// <param name="value">Filter value</param>
        private void SetFilter(string parameter, long value)
        {
            // Resource keys are the member names of MainWindow.Providers, for example
            // "BoltsProvider".
            ObjectDataProvider dataProvider = this.FindResource(parameter) as ObjectDataProvider;
            // Only the first method parameter is replaced, and only when the provider declares
            // one; a provider with none keeps its results.
            if (dataProvider.MethodParameters.Count > 0)
                dataProvider.MethodParameters[0] = value;
        }

        private void dbBoltsCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection leaves BoltsDb unchanged and re-applies its previous value, so
            // BoltsDb must already hold a value; ids are parsed from SelectedValue's text as int
            // here.
            if (dbBoltsCombo.SelectedValue != null)
                GetConfigurations().BoltsDb = int.Parse(dbBoltsCombo.SelectedValue.ToString());
            SetFilter(MainWindow.Providers.BoltsProvider.ToString(), GetConfigurations().BoltsDb.Value);
        }

        private void dbWoodProfilesCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dbWoodProfilesCombo.SelectedValue != null)
                GetConfigurations().WoodProfileDb = int.Parse(dbWoodProfilesCombo.SelectedValue.ToString());
            SetFilter(MainWindow.Providers.WoodProfiles.ToString(), GetConfigurations().WoodProfileDb.Value);
        }

        private void dbWoodMaterialsCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Material database ids are parsed as long, unlike the int ids for bolts and profiles.
            if (dbWoodMaterialsCombo.SelectedValue != null)
                GetConfigurations().WoodMaterialDb = long.Parse(dbWoodMaterialsCombo.SelectedValue.ToString());
            SetFilter(MainWindow.Providers.WoodMaterialsProvider.ToString(), GetConfigurations().WoodMaterialDb.Value);
        }
        
        private void dbSteelMaterialsCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dbSteelMaterialsCombo.SelectedValue != null)
                GetConfigurations().SteelMaterialDb = long.Parse(dbSteelMaterialsCombo.SelectedValue.ToString());
            SetFilter(MainWindow.Providers.SteelMaterialsProvider.ToString(), GetConfigurations().SteelMaterialDb.Value);
        }

        private Settings GetConfigurations()
        {
            // Every handler looks up the same keyed Settings resource, so all selections write to
            // one shared object.
            return this.FindResource("Configurations") as Settings;
        }

        private void dbTimberPlateMaterialCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dbTimberPlateMaterialCombo.SelectedValue != null)
                GetConfigurations().TimberPlateMaterialDb = long.Parse(dbTimberPlateMaterialCombo.SelectedValue.ToString());
            SetFilter(MainWindow.Providers.TimberPlateMaterialsProvider.ToString(), GetConfigurations().TimberPlateMaterialDb.Value);
        }
    }
}
