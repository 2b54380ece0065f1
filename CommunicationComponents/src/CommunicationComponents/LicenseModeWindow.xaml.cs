/*
 * Shows a LicenseMode control in a WPF dialog window. The window loads its XAML from a pack URI
 * that names the assembly and its version, instead of the generated default. The settings
 * constructor builds the control, gives it this window as parent, copies the title and icon, and
 * adds the control to the wp panel. On closing, the control's WinForms result becomes the window's
 * bool DialogResult.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CommunicationComponents
{
    /// <summary>
    /// LicenseModeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LicenseModeWindow : Window, IDisposable
    {
        private LicenseMode m_LicenseControl;
        public LicenseMode LicenseControl { get { return m_LicenseControl; } }

        public LicenseModeWindow( )
            : base( )
        {
            // Setting this flag first makes the generated InitializeComponent skip its own load,
            // so the XAML is loaded once, from the URI below.
            _contentLoaded = true;

            AssemblyName assemblyName = this.GetType( ).Assembly.GetName( );
            string uriStr = "Logging/LicenseProvider/" + this.GetType( ).Name;
            Uri uri = new Uri( string.Format( "/{0};v{1};component/{2}.xaml", assemblyName.Name, assemblyName.Version, uriStr ), UriKind.Relative );
            System.Windows.Application.LoadComponent( this, uri );

            InitializeComponent( );
        }

        /// <summary>
        /// Passes true, so demo or trial use is enabled.
        /// </summary>
        public LicenseModeWindow( Configuration.CommonLicenseSettings.ICommonLicenseSettings Settings, string Title, System.Drawing.Icon Ico )
            : this( Settings, Title, Ico, true )
        {
        }

        public LicenseModeWindow( Configuration.CommonLicenseSettings.ICommonLicenseSettings Settings, string Title, System.Drawing.Icon Ico, bool EnableDemoOrTrial )
            : base( )
        {
            _contentLoaded = true;

            AssemblyName assemblyName = this.GetType( ).Assembly.GetName( );
            string uriStr = "Logging/LicenseProvider/" + this.GetType( ).Name;
            Uri uri = new Uri( string.Format( "/{0};v{1};component/{2}.xaml", assemblyName.Name, assemblyName.Version, uriStr ), UriKind.Relative );
            System.Windows.Application.LoadComponent( this, uri );

            InitializeComponent( );

            m_LicenseControl = new LicenseMode( Settings, Ico );
            m_LicenseControl.EnableDemoOrTrial = EnableDemoOrTrial;
            m_LicenseControl.SetParentWindow( this );

            this.Title = Title;

            if (Ico != null)
            {
                // Turns the GDI icon handle into a WPF image. A null icon keeps the default window
                // icon.
                this.Icon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon( Ico.Handle, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions( ) );
            }

            wp.Children.Add( m_LicenseControl );
        }

        protected void Window_Loaded( object sender, RoutedEventArgs e )
        {

        }

        public void Dispose( )
        {
            if (m_LicenseControl != null)
            {
                m_LicenseControl.Dispose( );
            }
            wp.Children.Clear( );
            // After this, LicenseControl returns null.
            m_LicenseControl = null;
        }

        private void Window_Closing( object sender, System.ComponentModel.CancelEventArgs e )
        {
            if (m_LicenseControl != null)
            {
                // Only OK maps to true. When there is no control, as with the parameterless
                // constructor, DialogResult is left as it was.
                this.DialogResult = (m_LicenseControl.DialogResult == System.Windows.Forms.DialogResult.OK);
            }
        }
    }
}
