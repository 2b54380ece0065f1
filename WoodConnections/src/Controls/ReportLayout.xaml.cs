/*
 * Hosts a tabbed report view for a BaseConnection. SetReport stores the connection, binds its
 * detail data to the parameter panel and fills a panel with prepared report controls. Switching
 * tabs rereads the note language from settings and calls ShowReport. ShowReport then generates a
 * short or full web report in the temporary reports folder for tab 1 or 2 and passes it to that
 * tab's viewer, unless XML generation is switched on.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BaseConnectionModule;
using BaseConnectionModule.CommonControls;

using BaseConnectionModule.BusinessObjects;
using WoodConnections.Properties;
using Settings = WoodConnections.Properties.Settings;

namespace WoodConnections.Controls
{
    /// <summary>
    /// Interaction logic for ReportLayout.xaml
    /// </summary>
    public partial class ReportLayout : UserControl
    {
        public ReportLayout()
        {
            InitializeComponent();
            // TABS exists only after InitializeComponent, so the handler is attached afterwards.
            TABS.SelectionChanged += TABS_SelectionChanged;
           
        }

        void TABS_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Each tab switch takes the language from settings, replacing any earlier value.
            _selectedLanguage = Settings.Default.NoteLanguage;
            ShowReport();
        }

        /// <summary>
        /// Changing SelectedIndex raises SelectionChanged, which regenerates the report.
        /// </summary>
        public void SelectReportLayoutTab(int index)
        {
            if (TABS.Items.Count >= index)
                this.TABS.SelectedIndex = index;
        }

        BaseConnection _baseConnection;
        string _selectedLanguage;
        /// <summary>
        /// Uses the _baseConnection stored by SetReport.
        /// </summary>
        public void ShowReport()
        {
            if (CrossSectionsConnectedModule.ConnectionConfiguration.isGenerateXML == false)
            {
                try
                {
                    this.Cursor = System.Windows.Input.Cursors.Wait;
                    // Tab 1 gets the short report (true) and tab 2 the full one (false); other
                    // tabs generate nothing.
                    if (TABS.SelectedIndex == 1)
                    {
                        ((IReportForm)ShortWebReportGenerator).ShowReport(_baseConnection.GenerateWebReport(true,
                    FileUtil.GetApplicationTemporaryReportsFolder(), _selectedLanguage),
                    _baseConnection, true);

                    }
                    if (TABS.SelectedIndex == 2)
                    {

                        ((IReportForm)WebReportGenerator).ShowReport(this._baseConnection.GenerateWebReport(false, FileUtil.GetApplicationTemporaryReportsFolder(), _selectedLanguage),
                     this._baseConnection, false);
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                finally
                {
                    // Runs after success or an exception, so the wait cursor is always removed.
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                }
            }
        }




        public void SetReport(BaseConnection currentModule, string language, bool isShort)
        {
            _baseConnection = currentModule;
            
            // The language argument goes only to PrepareReportControls; the stored language comes
            // from settings.
            _selectedLanguage = Settings.Default.NoteLanguage;
            PARAMETERS.DataContext = currentModule.Data.Details;
            Dictionary<string, FrameworkElement> controls = _baseConnection.PrepareReportControls(isShort, language);

            // Clearing first keeps repeated calls from adding the controls twice.
            DUMMY_LIST.Children.Clear();
            foreach (string key in controls.Keys)
                DUMMY_LIST.Children.Add(controls[key]);
        }

        

        


    }
}
