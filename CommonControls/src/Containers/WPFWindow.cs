/*
 * Shows any WPF element in a window: the constructors store the element, load the window's XAML
 * through a URI built from the assembly name, version and type name, and set the title and an
 * optional icon; later Container_Loaded clears Container and adds the stored element.
 */
#pragma warning disable 1591

namespace CommonControls.Containers {
    
    
    /// <summary>
    /// WPFWindow
    /// </summary>
    public partial class WPFWindow : System.Windows.Window {
        
        private System.Windows.UIElement uiElement;

        public WPFWindow(System.Windows.UIElement elem, string title) {
            this.InitWindow(elem, title);
        }
        
        public WPFWindow(System.Windows.UIElement elem, string title, System.Windows.Media.ImageSource ico) {
            this.InitWindow(elem, title, ico);
        }
        
        private void InitWindow(System.Windows.UIElement element, string title, System.Windows.Media.ImageSource icon = null)
        {
            this.uiElement = element;
            this._contentLoaded = true;
            System.Reflection.AssemblyName assemblyName = this.GetType().Assembly.GetName();
            // Deletes the assembly name from the full type name and turns dots into slashes, e.g.
            // CommonControls.Containers.WPFWindow in assembly CommonControls becomes
            // /Containers/WPFWindow.
            string typePath = this.GetType().FullName.Replace(assemblyName.Name, null).Replace('.', '/');
            System.Windows.Application.LoadComponent(this, new System.Uri(string.Format("/{0};v{1};component{2}.xaml", assemblyName.Name, assemblyName.Version, typePath), System.UriKind.Relative));
                    InitializeComponent();
            this.Title = title;

            if (icon != null)
            {
                this.Icon = icon;
            }
        }

        protected void Container_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Clearing first leaves the stored element as Container's only child.
            Container.Children.Clear();
            Container.Children.Add(uiElement);
        }
    }
}
#pragma warning restore 1591
