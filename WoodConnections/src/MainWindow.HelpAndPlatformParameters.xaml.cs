using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Resources;
using BIMCommonUtils.About;
using CommunicationComponents;
using WoodConnections.Properties;

namespace WoodConnections
{
    /// <summary>
    /// Logique d'interaction pour MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Checks exactly the item whose Uid equals value, using an ordinal case-sensitive
        /// comparison, and clears all others. With no match every item ends unchecked.
        /// </summary>
        private void UpdateMenuItemChecks(string value, ItemCollection itemCollection)
        {
            foreach (MenuItem menuItem in itemCollection)
            {
                menuItem.IsChecked = string.Equals(value, menuItem.Uid);
            }
        }

        /// <summary>
        /// Returns true when no item has this Uid, so an unknown value counts as unchecked.
        /// </summary>
        private bool IsMenuItemUnchecked(string value, ItemCollection itemCollection)
        {
            foreach (MenuItem menuItem in itemCollection)
            {
                if (string.Equals(value, menuItem.Uid))
                {
                    return !menuItem.IsChecked;
                }
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            string helpRoot = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2494);
            string helpPage = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2524);
            // The help language has its own setting, separate from the app and note languages.
            string language = Settings.Default.HelpLanguage;
            string helpTarget = string.Format(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2534), helpRoot, helpPage, language);
            Process.Start(helpTarget);
        }

        private void VersionCheckMenuItem_Click(object sender, RoutedEventArgs e)
        {
            UpdatesHelper.ShowUpdatesControl(GetParentWindow(), CommonComponents.Configuration.Settings.Instance());
        }

        /// <summary>
        /// Wraps the native handle for Windows Forms owners. The window must already have a
        /// presentation source.
        /// </summary>
        public System.Windows.Forms.IWin32Window GetParentWindow()
        {
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            return System.Windows.Forms.Control.FromChildHandle(source.Handle);
        }

        public System.Drawing.Icon GetIcon()
        {
            Uri iconUri = new Uri(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2694), UriKind.Relative);
            // The icon must exist as an application resource at this relative URI.
            StreamResourceInfo resourceInfo = Application.GetResourceStream(iconUri);
            return new System.Drawing.Icon(resourceInfo.Stream);
        }

        private void UpdateView()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RotabilityFlag_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void ResetView()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VideoHelpButton_Click(object sender, RoutedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AboutButton_Click(object sender, RoutedEventArgs e)
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(44))
            {
                return;
            }

            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string productTitle = (Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0] as AssemblyTitleAttribute).Title;
            // The last four characters of the assembly title go into the title, so the assembly
            // title must be at least four characters long.
            string title = string.Format(CultureInfo.CurrentCulture, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2712), productTitle.Substring(productTitle.Length - 4));
            AboutDialog aboutDialog = new AboutDialog(title, version.Substring(0, 6), BaseConnectionModule.Resources.CommonStrings.ApplicationName);
            aboutDialog.Icon = Application.Current.MainWindow.Icon;

            try
            {
                // The owner is found by walking the menu item's parent chain up to the window. If
                // any link in it differs, the exception is caught and the dialog opens unowned.
                aboutDialog.Owner = ((((((sender as MenuItem).Parent as MenuItem).Parent as Menu).Parent as DockPanel).Parent as Grid).Parent as MainWindow);
            }
            catch (Exception)
            {
            }

            aboutDialog.ShowDialog();
        }

        /// <summary>
        /// These overloads rely on Platform.Parameter's explicit conversions from each value type,
        /// then set name and group on the result.
        /// </summary>
        private static Platform.Parameter CreateParameter(double value, string name, string group)
        {
            Platform.Parameter parameter = null;
            parameter = (Platform.Parameter)value;
            parameter.Name = name;
            parameter.Group = group;
            return parameter;
        }

        private static Platform.Parameter CreateParameter(string value, string name, string group)
        {
            Platform.Parameter parameter = null;
            parameter = (Platform.Parameter)value;
            parameter.Name = name;
            parameter.Group = group;
            return parameter;
        }

        private static Platform.Parameter CreateParameter(int value, string name, string group)
        {
            Platform.Parameter parameter = null;
            parameter = (Platform.Parameter)value;
            parameter.Name = name;
            parameter.Group = group;
            return parameter;
        }

        private static Platform.Parameter CreateParameter(bool value, string name, string group)
        {
            Platform.Parameter parameter = null;
            parameter = (Platform.Parameter)value;
            parameter.Name = name;
            parameter.Group = group;
            return parameter;
        }

        private static Platform.Parameter MainParameterGet(string name, Platform.Program program, Platform.Parameter.ParameterType type)
        {
            Platform.Parameter parameter = null;
            object value;
            // Null is returned when the program has no value under name, or when the stored value
            // is not of the requested type, since the failing cast is caught.
            if (program.TryGetValue(name, out value))
            {
                try
                {
                    switch (type)
                    {
                        case Platform.Parameter.ParameterType.Boolean:
                            parameter = (Platform.Parameter)(bool)value;
                            break;
                        case Platform.Parameter.ParameterType.Integer:
                            parameter = (Platform.Parameter)(int)value;
                            break;
                        case Platform.Parameter.ParameterType.Double:
                            // Unboxing needs the exact type, so an int 3 requested as Double
                            // throws and yields null.
                            parameter = (Platform.Parameter)(double)value;
                            break;
                        case Platform.Parameter.ParameterType.String:
                        // Any other requested type is read as a string.
                        default:
                            parameter = (Platform.Parameter)(string)value;
                            break;
                    }
                }
                catch
                {
                }
            }
            return parameter;
        }
    }
}
