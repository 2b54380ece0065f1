/*
 * A dialog control that moves seven categories of data (nails, screws, bolts, materials, wood
 * profiles, timber plate materials, steel materials) between the local database and a binary file.
 * The user chooses categories with checkboxes, and OK_Click reads them through
 * GetSelectedDataTypes. In export mode it asks for a target path, gathers the content through
 * ExportUtilFacade and serializes it with BinaryFormatter. In import mode it deserializes the file
 * stored by SetImportSource and passes it to ImportUtil, so SetImportSource must be called first.
 * Setting WorkType relabels the checkboxes, and a successful run closes the hosting window through
 * Cancel_Click.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.DB;
using BaseConnectionModule.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace BaseConnectionModule.CommonControls
{
  /// <summary>
  /// This class represents the Export data from databse wizard.
  /// </summary>
  public partial class ImportExportOptions : UserControl
  {
    public enum WorkTypeEnum { IMPORT, EXPORT }

    /// <summary>
    /// Chooses which branch OK_Click runs; the constructor makes it EXPORT, and the WorkType setter
    /// changes it.
    /// </summary>
    WorkTypeEnum _workType;
    /// <summary>
    /// Stays null until SetImportSource is called, and is reset to null after a successful import,
    /// so each import needs a fresh call.
    /// </summary>
    string _importSource;
    /// <summary>
    /// Gives the file from which the content is imported
    /// </summary>
    public string ImportSource { get { return _importSource; } }

    /// <summary>
    /// Sets the file from which the content will be imported.
    /// </summary>
    public void SetImportSource() 
    {
      // If this stores an empty or null path, OK in import mode does nothing and shows no message.
      _importSource = FileUtil.GetImportDestinationFilePath(BaseConnectionModule.BusinessObjects.FileUtil.ContentEnum.ExportFile);
    }

    /// <summary>
    /// Default Constructor
    /// </summary>
    public ImportExportOptions()
    {
      InitializeComponent();
      // Every checkbox starts checked, so by default all seven categories are selected.
      CB_Screws.IsChecked = CB_BOLTS.IsChecked = CB_Nails.IsChecked = true;
      CB_MATERIALS.IsChecked = CB_TimberPlateMaterials.IsChecked = CB_WOODPROFILES.IsChecked = CB_SteelMaterials.IsChecked = true;
      SB_Nails.Visibility = SB_Screws.Visibility = Visibility.Collapsed;
      // ManageMode runs only from the WorkType setter, so the labels keep their XAML text until a
      // host assigns WorkType.
      _workType = WorkTypeEnum.EXPORT;
    }

    /// <summary>
    /// Sets the work type and changes the texts of the controls accordingly.
    /// </summary>
    public WorkTypeEnum WorkType { set { _workType = value; ManageMode(value); } }

    /// <summary>
    /// create a list of datatypes from all the checked checkboxes
    /// </summary>
    private List<DataTypes> GetSelectedDataTypes()
    {
      // The list follows checkbox order; for example, checking only Bolts and Steel gives [Bolts,
      // SteelMaterials]. OK_Click rejects an empty list in both modes.
      List<DataTypes> dataTypes = new List<DataTypes>();

      // IsChecked is a nullable bool, so comparing with true treats the indeterminate (null) state
      // as unchecked.
      if (CB_Nails.IsChecked == true)
        dataTypes.Add(DataTypes.Nails);
      if (CB_Screws.IsChecked == true)
        dataTypes.Add(DataTypes.Screws);
      if (CB_BOLTS.IsChecked == true)
        dataTypes.Add(DataTypes.Bolts);
      if (CB_MATERIALS.IsChecked == true)
        dataTypes.Add(DataTypes.Materials);
      if (CB_WOODPROFILES.IsChecked == true)
        dataTypes.Add(DataTypes.WoodProfiles);
      if (CB_TimberPlateMaterials.IsChecked == true)
        dataTypes.Add(DataTypes.TimberPlateMaterials);
      if (CB_SteelMaterials.IsChecked == true)
        dataTypes.Add(DataTypes.SteelMaterials);
      return dataTypes;
    }

    /// <summary>
    /// Only the seven label texts change; the checkbox states stay as they were.
    /// </summary>
    void ManageMode(WorkTypeEnum value)
    {
      switch (value)
      {
        case WorkTypeEnum.EXPORT:
          {
            TB_Nails.Text = CommonStrings.ExportNails;
            TB_Screws.Text = CommonStrings.ExportScrews;
            TB_BOLTS.Text = CommonStrings.ExportBolts;
            TB_MATERIALS.Text = CommonStrings.ExportWoodMatertials;
            TB_WOODPROFILES.Text = CommonStrings.ExportWoodProfiles;
            TB_TimberPlateMaterials.Text = CommonStrings.ExportTimberPlateMaterials;
            TB_SteelMaterials.Text = CommonStrings.ExportSteelMaterials;
          }
          break;
        case WorkTypeEnum.IMPORT:
          {
            TB_Nails.Text = CommonStrings.ImportNails;
            TB_Screws.Text = CommonStrings.ImportScrews;
            TB_BOLTS.Text = CommonStrings.ImportBolts;
            TB_MATERIALS.Text = CommonStrings.ImportWoodMatertials;
            TB_WOODPROFILES.Text = CommonStrings.ImportWoodProfiles;
            TB_TimberPlateMaterials.Text = CommonStrings.ImportTimberPlateMaterials;
            TB_SteelMaterials.Text = CommonStrings.ImportSteelMaterials;
          }
          break;
      }
    }

    private void OK_Click(object sender, RoutedEventArgs e)
    {
      if (_workType == WorkTypeEnum.EXPORT)
      {
        List<DataTypes> dataTypes = GetSelectedDataTypes();
        // An empty selection stops here, before any file dialog; export shows a Stop icon, while
        // import shows an Error icon.
        if (dataTypes.Count <= 0)
        {
          MessageBox.Show(CommonStrings.selectComboboxes, CommonStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Stop);
          return;
        }

        string fname;
        // An empty or null path ends the click without creating a file.
        fname = FileUtil.GetExportDestinationFilePath(FileUtil.ContentEnum.ExportFile);
       
        //see if filename is set
        if (string.IsNullOrEmpty(fname)) return;

        //Start Saving into that file.
        string exportfilePath = System.IO.Path.Combine(FileUtil.GetApplicationDataBasesFolder(), Storage.DBName);
        // The facade reads from the database file named Storage.DBName in the application
        // databases folder.
        ExportUtilFacade exportUtilFacade = new ExportUtilFacade(exportfilePath);
        // Declared outside the try so that the catch block can close the stream.
        FileStream file = null;
        try
        {
          //File save logic.
          file = new FileStream(fname, FileMode.Create);

          //serialize whole object to the file.
          BinaryFormatter bf = new BinaryFormatter();
          // The content for the selected categories is gathered and written in a single Serialize
          // call; FileMode.Create overwrites any existing file.
          ExportImportPackage package = exportUtilFacade.GetExportContent(dataTypes);
          bf.Serialize(file, package);
          // The stream is closed before the success message, so the data is on disk when the user
          // is told it was saved.
          file.Close();

          MessageBox.Show(CommonStrings.exportSuccess, CommonStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Information);
          // Reuses the close logic; on failure the window stays open so the user can try again.
          Cancel_Click(null, null);
        }
        catch (Exception exception)
        {
          //just to be sure that file is closed.
          if (file != null) file.Close();
          // Any exception from opening, gathering or serializing ends here with one generic
          // message.
          MessageBox.Show(CommonStrings.saveError, CommonStrings.saveErrorTitle, MessageBoxButton.OK, MessageBoxImage.Error);
        }
      }
      else
      {
        FileStream file = null;
        List<DataTypes> dataTypes = GetSelectedDataTypes();
        if (dataTypes.Count <= 0)
        {
          MessageBox.Show(CommonStrings.selectComboboxes, CommonStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }

        try
        {
          // With no import source the try body does nothing, and the window stays open.
          if (!string.IsNullOrEmpty(_importSource))
          {
            //retrieve the file that was saved as stream.
            file = new FileStream(_importSource, FileMode.Open);

            //deserialize the object from the saved file
            BinaryFormatter bf = new BinaryFormatter();
            // Reads the first object in the file; a file in another format throws and lands in the
            // catch.
            object result = bf.Deserialize(file);

            //if deserialized object is as expected the process the import with the deserialized object as package
            ExportImportPackage package = result as ExportImportPackage;
            // The 'as' cast yields null for a different object type, which triggers the
            // not-recognised message.
            if (package != null)
            {
              ImportUtil importUtil = new ImportUtil();
              // The checked categories are passed along with the package.
              importUtil.Import(dataTypes, package);
              _importSource = null;

              //end with message and cancel click.
              MessageBox.Show(CommonStrings.importSuccess, CommonStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Information);
              Cancel_Click(null, null);
            }
            else
            {
              MessageBox.Show(CommonStrings.importErrorFileNotRecognised, CommonStrings.saveErrorTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
          }
        }
        catch (Exception exception)
        {
          // Covers failures in opening, deserializing and importing.
          MessageBox.Show(CommonStrings.importError);
        }
        finally
        {
          // Runs on every path, including success, so the stream is always released.
          if (file != null) file.Close();
        }
      }
    }

    private void Cancel_Click(object sender, RoutedEventArgs e)
    {
      //find parent window and close it.
      var parent = this.Parent as Window;
      // If the control is not the direct content of a Window, nothing is closed.
      if (parent == null) return;
      parent.Close();
    }

    private void ClearAll_Click(object sender, RoutedEventArgs e)
    {
      CB_WOODPROFILES.IsChecked = CB_MATERIALS.IsChecked = CB_Nails.IsChecked = CB_Screws.IsChecked = CB_BOLTS.IsChecked = CB_TimberPlateMaterials.IsChecked = CB_SteelMaterials.IsChecked = false;
    }
  }
}
