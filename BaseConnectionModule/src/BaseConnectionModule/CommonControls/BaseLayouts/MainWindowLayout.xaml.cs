using System.Windows;
using System.Windows.Controls;

namespace BaseConnectionModule.CommonControls.BaseLayouts
{
    /// <summary>
    /// Lógica de interacción para MainWindowLayout.xaml
    /// </summary>
    public partial class MainWindowLayout : UserControl, ISelectable, IViewerGetable
    {
        /// <summary>
        /// Set once in the constructor and never replaced; every panel call below forwards to it,
        /// so it must not be null.
        /// </summary>
        private LayoutContent controlLayout;

        /// <summary>
        /// Gets the layout content that fills the viewer and control panels
        /// </summary>
        public LayoutContent ControlLayout
        {
            get { return controlLayout; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindowLayout(LayoutContent content)
        {
            InitializeComponent();

            this.controlLayout = content;
            // The handler is attached before the panels are filled, so a data context set
            // afterwards reaches the layout content.
            DataContextChanged += LayoutDataContextChanged;

            // The viewer is filled before the control panel; both calls go through ControlLayout,
            // which was stored just above.
            InitlializeViewer();

            InitializeControl();
        }

        /// <summary>
        /// Initialize the ccontrol panel
        /// </summary>
        public void InitializeControl()
        {
            ControlLayout.InitializeControl(ControlsContainer);
        }

        /// <summary>
        /// Initializes the viewer printer panel
        /// </summary>
        public void InitlializeViewer()
        {
            ControlLayout.InitializeViewer(ViewerContainer);
        }

        /// <summary>
        /// Passes both containers so the layout content can rebind whatever it placed in them.
        /// </summary>
        protected void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ControlLayout.LayoutDataContextChanged(sender, e, this.ViewerContainer, this.ControlsContainer);
        }

        /// <summary>
        /// Gets the viewer debuelve el control drawer para obtener sus propiedades 
        /// </summary>
        /// <returns></returns>
        public UserControl GetViewer()
        {
            // Returns null when the viewer panel is empty or its child is not a UserControl.
            if (ViewerContainer.Child != null)
                return ViewerContainer.Child as UserControl;
            else
                return null;
        }

        /// <summary>
        /// Opten the control
        /// </summary>
        public void Selected()
        {
            this.ControlLayout.Selected();
        }
    }
}
