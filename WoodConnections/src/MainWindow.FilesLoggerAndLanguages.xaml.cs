/*
 * Event handlers of the main window that load and save connections through the platform or a local
 * file, show the session log, and switch the application and note languages. Connections are
 * written and read with BinaryFormatter. A loaded connection replaces an equal open one or is
 * appended to openConnections, then it is selected in the dashboard, its data is initialized and
 * the side menu is switched to the Elements view. Language choices are stored in the application
 * settings and saved at once; changing the application language also resets the note language to
 * the same value.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using BaseConnectionModule;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;

using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using BIMCommonUtils.Logger;

using static BaseConnectionModule.BusinessObjects.FileUtil;

using WoodConnections.BusinessObjects;
using WoodConnections.Controls;
using WoodConnections.Resources;
using Strings = WoodConnections.Resources.Strings;
using Platform;

namespace WoodConnections
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        // Events
        void OpenBtn_Click(object sender, RoutedEventArgs e)
        {
            // The element is looked up by the calculation unit kept in settings and may be null,
            // which the check below skips over.
            PlatformElement element = PlatformEntry.LoadFromPlatform(Properties.Settings.Default.CalculationUnit);

            // Any exception while deserializing or refreshing the window is caught below and
            // reported with the load error message only.
            try
            {
                if (element != null)
                {
                    // A non-empty content stream holds a saved connection; an empty one means
                    // nothing was saved yet, so the element's metadata program is read instead.
                    if (element.ContentStream.Length > 0)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        // The as cast gives null when the stored object is not a BaseConnection.
                        BaseConnection connection = formatter.Deserialize(element.ContentStream) as BaseConnection;

                        // Contains and IndexOf use the connection type's equality, so a connection
                        // equal to one already open replaces it in place instead of being added
                        // twice.
                        if (openConnections.Contains(connection))
                        {
                            openConnections[openConnections.IndexOf(connection)] = connection;
                        }
                        else
                        {
                            openConnections.Add(connection);
                        }

                        new SelectedDashboardItemEventArgs(connection);
                        // The connection is selected before InitializeData runs, and the side menu
                        // is switched to Elements last, after the data is ready.
                        dashboard.SelectItem(connection);

                        connection.InitializeData();

                        sideMenu1_SelectedMenuItem(sideMenu1, new SelectedMenuItemEventArgs(SelectionTypes.Elements));
                    }
                    else
                    {
                        // The two strings are the prompts handed to the metadata; a null program
                        // means there is nothing to apply.
                        Program program = element.Metadata.GetProgram(Strings.NewConnectionSelectionMessage, Strings.ConnectionDestinationSelectionMessage);
                        if (program != null)
                        {
                            if (program.Parameters.ContainsKey("PARAMETER_01"))
                            {
                                // The values are written onto the currently selected connection,
                                // and the cast requires MainParameterGet to return a string or
                                // null.
                                CurrentSelectedConnection.Data.Details.Projekt = (string)MainParameterGet("PARAMETER_02", program, Parameter.ParameterType.String);
                            }
                            if (program.Parameters.ContainsKey("PARAMETER_03"))
                            {
                                CurrentSelectedConnection.Data.Details.ConnectionCustomName = (string)MainParameterGet("PARAMETER_04", program, Parameter.ParameterType.String);
                            }

                            program.GetParameter("PARAMETER_05");
                            program.GetParameter("PARAMETER_06");
                            program.GetParameter("PARAMETER_07");
                            program.GetParameter("PARAMETER_08");
                            program.GetParameter("PARAMETER_09");
                            program.GetParameter("PARAMETER_10");
                            program.GetParameter("PARAMETER_11");
                            program.GetParameter("PARAMETER_12");
                            program.GetParameter("PARAMETER_13");
                            program.GetParameter("PARAMETER_14");
                            program.GetParameter("PARAMETER_15");
                            program.GetParameter("PARAMETER_16");
                            program.GetParameter("PARAMETER_17");
                            program.GetParameter("PARAMETER_18");
                            program.GetParameter("PARAMETER_19");
                            program.GetParameter("PARAMETER_20");
                            program.GetParameter("PARAMETER_21");
                            program.GetParameter("PARAMETER_22");
                            program.GetParameter("PARAMETER_23");
                            program.GetParameter("PARAMETER_24");
                            program.GetParameter("PARAMETER_25");
                            program.GetParameter("PARAMETER_26");
                            program.GetParameter("PARAMETER_27");
                            program.GetParameter("PARAMETER_28");
                        }
                    }

                    // The window title changes only when the element carries a name.
                    if (element.Name != null)
                    {
                        ShowFileInTitle(element.Name);
                    }
                }

                // Clearing focus makes the focused control lose focus, so WPF bindings that update
                // on LostFocus push their last value.
                Keyboard.Focus(null);
            }
            catch (Exception)
            {
                MessageBox.Show(Strings.loadError, CommonStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // A new element is tagged with the configured calculation unit and gets the serialized
            // connection in its content stream before it is handed to the platform.
            var calc = new PlatformElement();
            calc.CalculationUnitId = Properties.Settings.Default.CalculationUnit;

            // Focus is cleared before serializing so that an edit still pending in a focused text
            // box reaches the connection that gets saved.
            Keyboard.Focus(null);

            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(calc.ContentStream, CurrentSelectedConnection);

            PlatformEntry.SaveToPlatform(calc);
        }

        void SaveFile_Click(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(null);

            // A null or empty path means no destination was chosen, and the method returns without
            // changing anything.
            string path = GetExportDestinationFilePath(ContentEnum.ConnectionFile);
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            try
            {
                // The path and title are updated before writing, so they show the new file even if
                // the write then fails.
                currentFilePath = path;
                ShowFileInTitle(path);

                // FileMode.Create overwrites a file that already exists at the path.
                FileStream stream = new FileStream(path, FileMode.Create);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, CurrentSelectedConnection);
                stream.Close();
            }
            catch (Exception)
            {
                MessageBox.Show(CommonStrings.saveError, CommonStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        void OpenFile_Click(object sender, RoutedEventArgs e)
        {
            MenuItemOnClick(sender, e);
        }

        void ViewLogger_Click(object sender, RoutedEventArgs e)
        {
            ShowLogger();
        }

        /// <summary>
        /// Replaces the list of the logger control in the window with every item of the session
        /// log.
        /// </summary>
        void UpdateLogger()
        {
            // Set list to logger.
            this.loggerControl.SetLogger(sessionLog.GetAllItems());
        }

        /// <summary>
        /// Builds a separate logger control shown in a modal window; when the session log is empty
        /// no window appears.
        /// </summary>
        void ShowLogger()
        {
            LoggerControl logger = new LoggerControl();

            if (sessionLog.ItemsCount > 0)
            {
                logger.SetLogger(sessionLog.GetAllItems());
                Window window = logger.GetLoggerWindow(Strings.LogTitle);
                window.ShowDialog();
            }
        }

        void SelectLanguage_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's Uid holds the language code that is written to the settings.
            MenuItem item = sender as MenuItem;

            // Nothing happens when the clicked language is already checked, so choosing the
            // current language again neither saves nor shows the message.
            if (IsMenuItemUnchecked(item.Uid, AppLanguagesGroup.Items))
            {
                UpdateMenuItemChecks(item.Uid, NoteLanguagesGroup.Items);
                this.SetAppLanguage(item.Uid);
                // The flag is saved together with the settings, so it persists after the
                // application closes.
                Properties.Settings.Default.AppLanguageChanged = true;
                Properties.Settings.Default.Save();
            }
        }

        void SelectNoteLanguage_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;

            UpdateMenuItemChecks(item.Uid, NoteLanguagesGroup.Items);
            this.SetNoteLanguage(item.Uid);
        }

        /// <summary>
        /// Sets both the application and note language to the same code, saves the settings and
        /// then tells the user with a message box.
        /// </summary>
        void SetAppLanguage(string language)
        {
            Properties.Settings.Default.Language = language;
            Properties.Settings.Default.NoteLanguage = language;

            Properties.Settings.Default.Save();

            MessageBox.Show(Strings.LanguageMB, CommonStrings.ApplicationName);
        }

        /// <summary>
        /// Only the note language changes here; the application language setting stays as it is.
        /// </summary>
        void SetNoteLanguage(string language)
        {
            // Set new language
            Properties.Settings.Default.NoteLanguage = language;
            Properties.Settings.Default.Save();
        }
    }
}
