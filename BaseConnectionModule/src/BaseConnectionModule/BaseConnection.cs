using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using BIMCommonUtils;
using BIMCommonUtils.SideMenu;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.CommonControls;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;
using System.ServiceModel;



namespace BaseConnectionModule
{
    /// <summary>
    /// Class representing base connection.
    /// Every specific connection should override nad extend this class.
    /// </summary>
    [Serializable()]
    
    public abstract class BaseConnection : NotifyObject, IComparable<BaseConnection>, ISerializable
    {
        #region Events

        /// <summary>
        /// Menu clicks are passed on through this event as a SelectionTypes value, so the host
        /// decides which view to show.
        /// </summary>
        public delegate void MenuItemSelectedEventHandler(object sender, SelectedMenuItemEventArgs e);
        /// <summary>
        /// Occurs when a menu item selected.
        /// </summary>
        public event MenuItemSelectedEventHandler OnMenuItemSelected;

        #endregion //Events

        /// <summary>
        /// Creates the data object of the connection.
        /// </summary>
        /// <returns></returns>
        protected abstract ConnectionData CreateDataObject();

        /// <summary>
        /// Creates the calculation object of the connection.
        /// </summary>
        /// <returns></returns>
        protected abstract BaseCalculations CreateCalculationObject();

        #region Constructors

        /// <summary>
        /// A connection of the given type, fastener group and norm.
        /// </summary>
        protected BaseConnection(ConnectionTypeEnum type, ConnectionGroup group, Norm norm)
        {
            _type = type;
            Group = group;
            ConnectionNorm = norm;
            ConnectionName = GetConnectionName();
            ConnectionMenuName = GetConnectionMenuName();
            _reportControls = new Dictionary<string, FrameworkElement>();
        }

        /// <summary>
        /// A connection read from a file, under the keys that GetObjectData writes.
        /// </summary>
        protected BaseConnection(SerializationInfo info, StreamingContext context)
        {
            _type = (ConnectionTypeEnum)info.GetValue(CommonStrings.ConnectionTypeXmlName, typeof(ConnectionTypeEnum));
            Group = (ConnectionGroup)info.GetValue(CommonStrings.ConnectionGroupXmlName, typeof(ConnectionGroup));
            ConnectionName = info.GetString(CommonStrings.ConnectionNameXmlName);
            ConnectionDescription = info.GetString(CommonStrings.ConnectionDescriptionXmlName);
            Data = (ConnectionData)info.GetValue(CommonStrings.ConnectionDataXmlName, typeof(ConnectionData));
            ConnectionMenuName = info.GetString(CommonStrings.ConnectionMenuNameXmlName);
            ConnectionNorm = (Norm)info.GetValue(CommonStrings.ConnectionNormXmlName, typeof(Norm));
            _reportControls = new Dictionary<string, FrameworkElement>();
        }

        #endregion //Constructors

        #region Static methods

        /// <summary>
        /// Gets or sets the pr mode.
        /// </summary>
        /// <value>The pr mode.</value>
        public static CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode ProtMode { get; set; }

        #endregion //Static methods

        #region Methods

        /// <summary>
        /// Gets the name of the connection as string
        /// </summary>
        /// <returns></returns>
        public virtual string GetConnectionName()
        {
            // The base returns an empty name, and derived connections override it to supply a real
            // one.
            return string.Empty;

        }

        /// <summary>
        /// Gets the name of the connection menu as string
        /// </summary>
        /// <returns></returns>
        public virtual string GetConnectionMenuName()
        {
            return string.Empty;
        }

        #endregion //Methods

        #region Properties

        private string _connectionName;

        /// <summary>
        /// Gets the name of the connection.
        /// </summary>
        /// <value>
        /// The name of the connection.
        /// </value>
        public virtual string ConnectionName
        {
            get
            {
                return _connectionName;
            }

            set
            {
                _connectionName = value;
                // Change notification uses names from CommonStrings, so those names must match the
                // property names that bindings use.
                NotifyPropertyChanged(CommonStrings.ConnectionName);
            }
        }

        private string _connectionMenuName;

        /// <summary>
        /// Gets the name of the connection menu.
        /// </summary>
        /// <value>
        /// The name of the connection menu.
        /// </value>
        public virtual string ConnectionMenuName
        {
            get
            {
                return _connectionMenuName;
            }

            set
            {
                _connectionMenuName = value;
                NotifyPropertyChanged(CommonStrings.ConnectionMenuName);
            }
        }

        private string _connectionDescription;

        /// <summary>
        /// Gets the connection description.
        /// </summary>
        /// <value>
        /// The connection description.
        /// </value>
        public virtual string ConnectionDescription
        {
            get
            {
                return _connectionDescription;
            }

            set
            {
                _connectionDescription = value;
                NotifyPropertyChanged(CommonStrings.ConnectionDescription);
            }
        }

        /// <summary>
        /// The logo has no setter, so derived classes fill this protected field directly.
        /// </summary>
        protected ImageSource _connectionLogo;
 
        /// <summary>
        /// Gets the connection logo.
        /// </summary>
        /// <value>
        /// The connection logo.
        /// </value>
        public virtual ImageSource ConnectionLogo
        {
            get
            {
                return _connectionLogo;
            }
        }
        
        private ConnectionData _Data;

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public ConnectionData Data
        {
            get
            {
                return _Data;
            }

            set
            {
                _Data = value;
            }
        }

        private SideMenuGroup _StartGroup;

        /// <summary>
        /// Gets the start group.
        /// </summary>
        /// <value>
        /// The start group.
        /// </value>
        public SideMenuGroup StartGroup
        {
            get
            {
                return _StartGroup;
            }
        }

        private SideMenuGroup _ParametersGroup;

        /// <summary>
        /// Gets the parameters group.
        /// </summary>
        /// <value>
        /// The parameters group.
        /// </value>
        public SideMenuGroup ConnectionParametersGroup
        {
            get
            {
                return _ParametersGroup;
            }
        }

        private SideMenuGroup _ResultsGroup;

        /// <summary>
        /// Gets the results group.
        /// </summary>
        /// <value>
        /// The results group.
        /// </value>
        public SideMenuGroup ResultsGroup
        {
            get
            {
                return _ResultsGroup;
            }
        }

        private SideMenuGroup _SettingsGroup;

        /// <summary>
        /// Gets the settings group.
        /// </summary>
        /// <value>
        /// The settings group.
        /// </value>
        public SideMenuGroup SettingsGroup
        {
            get
            {
                return _SettingsGroup;
            }
        }

        /// <summary>
        /// Gets or sets the elements control.
        /// </summary>
        /// <value>
        /// The elements control.
        /// </value>
        public UserControl ElementsControl { get; set; }

        /// <summary>
        /// Gets or sets the forces control.
        /// </summary>
        /// <value>
        /// The forces control.
        /// </value>
        public UserControl ForcesControl { get; set; }

        /// <summary>
        /// Gets or sets the connectors control.
        /// </summary>
        /// <value>
        /// The connectors control.
        /// </value>
        public UserControl ConnectorsControl { get; set; }

        /// <summary>
        /// Gets or sets the verification control.
        /// </summary>
        /// <value>
        /// The verification control.
        /// </value>
        public UserControl VerificationControl { get; set; }

        /// <summary>
        /// Gets or sets the memo control.
        /// </summary>
        /// <value>
        /// The memo control.
        /// </value>
        public UserControl MemoControl { get; set; }

        #endregion //Properties

        /// <summary>
        /// Generates the full report - the big one.
        /// </summary>
        /// <param name="shortVersion">True if short versjon is required.</param>
        /// <returns></returns>
        public virtual FlowDocument GenerateReport(bool shortVersion)
        {
            return null;
        }

        /// <summary>
        /// Generates the web report - the short one.
        /// </summary>
        /// <param name="shortVersion">True if short versjon is required.</param>
        /// <returns></returns>
        public virtual string GenerateWebReport(bool shortVersion, string applicationTemporaryFolder, string languageCode)
        {
            return String.Empty;
        }

        #region Initialize side menu methods

        /// <summary>
        /// Initializes the menu items.
        /// </summary>
        public virtual void InitializeMenuItems()
        {
            // Each group field is assigned before its Initlialize method runs, because those
            // methods add elements through the group field or property and would otherwise meet
            // null. The groups are created in the order parameters, results, start, settings.
            _ParametersGroup = new SideMenuGroup();
            ConnectionParametersGroup.IsExpanded = true;
            ConnectionParametersGroup.MenuGroupText = CommonStrings.ParametersGroup;
            InitlializeParametersGroup();

            _ResultsGroup = new SideMenuGroup();
            ResultsGroup.IsExpanded = true;
            ResultsGroup.MenuGroupText = CommonStrings.ResultsGroup;
            InitlializeResultsGroup();

            _StartGroup = new SideMenuGroup();
            StartGroup.IsExpanded = true;
            StartGroup.MenuGroupText = CommonStrings.StartGroup;
            InitlializeStartGroup();

            _SettingsGroup = new SideMenuGroup();
            SettingsGroup.IsExpanded = true;
            SettingsGroup.MenuGroupText = CommonStrings.SettingsGroup;
            InitlializeSettingsGroup();

        }

        /// <summary>
        /// Initializes the start group.
        /// </summary>
        protected void InitlializeStartGroup()
        {
            SideMenuElement mel = new SideMenuElement(false);
            mel.MenuElementImageSource = CommonImagesSources.ConnectionTypesIcon();
            mel.MenuElementClick += new MouseButtonEventHandler(StartElement_Click);
            mel.MenuElementText = BaseConnectionModule.Resources.CommonStrings.ConnectionTypeTab;
            // The start element is the only one created already selected, so it is the item
            // highlighted when the menu first appears.
            mel.IsSelected = true;
            mel.IsSubItem = false;
            mel.IsCompleted = false;
            _StartGroup.InsertMenuElement(mel);
        }

        /// <summary>
        /// Chooses image on parameters group.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        public virtual void SetImage(bool enabled)
        {
            // Every override along the inheritance chain must supply its own implementation;
            // reaching this base version throws.
            throw new NotImplementedException("Funkcja StatusImage musi być zaimplementowana na całej drodze dziediczenia");
        }

        /// <summary>
        /// Initlializes the parameters items group.
        /// </summary>
        protected void InitlializeParametersGroup()
        {
            SideMenuElement mel = null;

            mel = new SideMenuElement(false);
            mel.MenuElementImageSource = CommonImagesSources.ProjectElementsIcon();
            mel.MenuElementClick += new MouseButtonEventHandler(ElementsElement_Click);
            mel.MenuElementText = CommonStrings.ElementsTab;
            mel.IsSelected = false;
            mel.IsSubItem = false;
            mel.IsCompleted = false;
            ConnectionParametersGroup.InsertMenuElement(mel);

            mel = new SideMenuElement(false);
            mel.MenuElementImageSource = CommonImagesSources.LoadsIcon();
            mel.MenuElementClick += new MouseButtonEventHandler(ForcesElement_Click);
            mel.MenuElementText = CommonStrings.ForcesTab;
            mel.IsSelected = false;
            mel.IsSubItem = false;
            mel.IsCompleted = false;
            ConnectionParametersGroup.InsertMenuElement(mel);

            mel = new SideMenuElement(false);
            mel.MenuElementImageSource = CommonImagesSources.ConnectorsIcon();
            mel.MenuElementClick += new MouseButtonEventHandler(ConnectorsElement_Click);
            mel.MenuElementText = CommonStrings.ConnectorsTab;
            mel.IsSelected = false;
            mel.IsSubItem = false;
            mel.IsCompleted = false;
            ConnectionParametersGroup.InsertMenuElement(mel);
        }

        /// <summary>
        /// Initlializes the results items group.
        /// </summary>
        protected void InitlializeResultsGroup()
        {
            SideMenuElement mel = null;

            mel = new SideMenuElement(false);
            mel.MenuElementImageSource = CommonImagesSources.ConnectionVerificationIcon();
            mel.MenuElementClick += new MouseButtonEventHandler(VerificationElement_Click);
            mel.MenuElementText = CommonStrings.VerificationTab;
            mel.IsSelected = false;
            mel.IsSubItem = false;
            mel.IsCompleted = false;
            _ResultsGroup.InsertMenuElement(mel);

            mel = new SideMenuElement(false);
            mel.MenuElementImageSource = CommonImagesSources.CalculationNoteIcon();
            mel.MenuElementClick += new MouseButtonEventHandler(MemoElement_Click);
            mel.MenuElementText = CommonStrings.MemoTab;
            mel.IsSelected = false;
            mel.IsSubItem = false;
            mel.IsCompleted = false;
            _ResultsGroup.InsertMenuElement(mel);
        }

        /// <summary>
        /// Initlializes the settings items group.
        /// </summary>
        protected void InitlializeSettingsGroup()
        {
            SideMenuElement mel = null;

            mel = new SideMenuElement(false);
            mel.MenuElementImageSource = CommonImagesSources.DatabaseIcon();
            mel.MenuElementClick += new MouseButtonEventHandler(DatabasesElement_Click);
            mel.MenuElementText = CommonStrings.DatabasesTab;
            mel.IsSelected = false;
            mel.IsSubItem = false;
            mel.IsCompleted = false;
            _SettingsGroup.InsertMenuElement(mel);

            mel = new SideMenuElement(false);
            mel.MenuElementImageSource = CommonImagesSources.ConfigurationIcon();
            mel.MenuElementClick += new MouseButtonEventHandler(SettingsElement_Click);
            mel.MenuElementText = CommonStrings.SettingsTab;
            mel.IsSelected = false;
            mel.IsSubItem = false;
            mel.IsCompleted = false;
            _SettingsGroup.InsertMenuElement(mel);
        }

        #endregion //Initialize side menu methods

        #region Handling side menu messaging

        /// <summary>
        /// Handles the Click event of the Start Element control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void StartElement_Click(object sender, MouseButtonEventArgs e)
        {
            // Every menu handler raises OnMenuItemSelected without a null check, so a click made
            // before anything subscribes throws NullReferenceException.
            OnMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.ConnectionTypes));
        }

        /// <summary>
        /// Handles the Click event of the Elements Element control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void ElementsElement_Click(object sender, MouseButtonEventArgs e)
        {
            OnMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.Elements));
        }

        /// <summary>
        /// Handles the Click event of the Forces Element control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void ForcesElement_Click(object sender, MouseButtonEventArgs e)
        {
            OnMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.Forces));
        }

        /// <summary>
        /// Handles the Click event of the Connectors Element control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void ConnectorsElement_Click(object sender, MouseButtonEventArgs e)
        {
            OnMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.Connectors));
        }

        /// <summary>
        /// Handles the Click event of the Verification Element control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void VerificationElement_Click(object sender, MouseButtonEventArgs e)
        {
            OnMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.Verification));
        }

        /// <summary>
        /// Handles the Click event of the Memo Element control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void MemoElement_Click(object sender, MouseButtonEventArgs e)
        {
            OnMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.Memo));
        }

        /// <summary>
        /// Handles the Click event of the DatabasesElement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void DatabasesElement_Click(object sender, MouseButtonEventArgs e)
        {
            OnMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.DataBase));
        }

        /// <summary>
        /// Handles the Click event of the SettingsElement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void SettingsElement_Click(object sender, MouseButtonEventArgs e)
        {
            OnMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.Settings));
        }

        #endregion //Handling side menu messaging

        /// <summary>
        /// Binds the business objects with layout.
        /// </summary>
        public virtual void BindBusinessObjectsWithLayout()
        {
            // Each DataContext is cleared before it is reassigned. When Data is the same instance
            // as before, this still makes bindings re-evaluate; setting the same value again would
            // raise no change.
            ElementsControl.DataContext = null;
            ElementsControl.DataContext = Data;

            ForcesControl.DataContext = null;
            ForcesControl.DataContext = Data;

            ConnectorsControl.DataContext = null;
            ConnectorsControl.DataContext = Data;

            VerificationControl.DataContext = null;
            VerificationControl.DataContext = Data;
        }

        #region Equals, GetHashCode operators

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Two connections are equal only when they have the same runtime class and the same
            // Type. Passing null throws NullReferenceException rather than returning false.
            if (obj.GetType() == this.GetType())
            {
                if (this.GetType().ToString() == obj.GetType().ToString())
                {
                    BaseConnection obj1 = (BaseConnection)obj;
                    if (this.Type == obj1.Type)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        #endregion //Equals, GetHashCode operators

        private ConnectionTypeEnum _type;

        /// <summary>
        /// Returns the type of conneciton.
        /// </summary>
        public ConnectionTypeEnum Type { get { return _type; } }

        /// <summary>
        /// Initializes the data objects.
        /// </summary>
        public virtual void InitializeData()
        {
            // The controls are constructed first, so BindBusinessObjectsWithLayout at the end
            // finds them in place; binding before this step would dereference null controls.
            ConstructControls();

            // A Data object already set, for example by deserialization, is kept as it is, and
            // only a missing one is created.
            if (Data == null)
                Data = CreateDataObject();

            // The back-reference and the calculation object are reassigned on every call,
            // including for Data supplied from outside, so the calculations always belong to this
            // connection.
            Data.ParentConnection = this;

            // Create calculation object.
            Data.Calculations = CreateCalculationObject();

            BindBusinessObjectsWithLayout();
        }

        /// <summary>
        /// Called when [data_ on connection shape changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="newShape">The new shape.</param>
        protected virtual void Data_OnConnectionShapeChanged(object sender, ConnectionShapeEnum newShape)
        {
        }

        /// <summary>
        /// Constructs the controls.
        /// </summary>
        protected virtual void ConstructControls()
        {
            ElementsControl = new CommonControl();
            ForcesControl = new CommonControl();
            ConnectorsControl = new CommonControl();
            VerificationControl = new CommonControl();
            MemoControl = new CommonControls.ReportForm();
        }

        /// <summary>
        /// Gets the connection group.
        /// </summary>
        public ConnectionGroup Group
        {
            set;
            get;
        }

        /// <summary>
        /// Gets the norm on which connection is designed.
        /// </summary>
        public Norm ConnectionNorm { get; protected set; }

        /// <summary>
        /// Compares the current object with another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        public int CompareTo(BaseConnection other)
        {
            // Returns 0 only when Group, runtime class and Type all match; every other case
            // returns 1, so this gives no real ordering and sorting by it does not place items
            // consistently. Passing null throws.
            if (Group == other.Group)
              if (this.GetType().ToString() == other.GetType().ToString())
                  if (Type == other.Type)
                      return 0;
          return 1;
        }

        #region ISerializable methods

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The names written here are the keys a deserializing constructor must read back, so
            // renaming a key or changing a stored type breaks files saved earlier.
            info.AddValue(CommonStrings.ConnectionTypeXmlName, Type);
            info.AddValue(CommonStrings.ConnectionGroupXmlName, Group);
            info.AddValue(CommonStrings.ConnectionNameXmlName, ConnectionName);
            info.AddValue(CommonStrings.ConnectionDescriptionXmlName, ConnectionDescription);
            // Data is written through Utils.Serialize instead of info.AddValue, unlike the simple
            // values around it.
            Utils.Serialize(info, context, CommonStrings.ConnectionDataXmlName, Data);
            info.AddValue(CommonStrings.ConnectionMenuNameXmlName, ConnectionMenuName);
            info.AddValue(CommonStrings.ConnectionNormXmlName, ConnectionNorm);
        }

        #endregion //ISerializable methods

        /// <summary>
        /// Gets the report viewer element
        /// </summary>
        /// <returns></returns>
        public virtual FrameworkElement GetReportViewer()
        {
            // Derived classes must override this before PrepareReportControls is used, since that
            // method calls it on its first run.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Threads preparation of report.
        /// </summary>
        protected virtual string GetReportViewerImageNameThread(bool isShort, string languageCode)
        {
            // The worker thread below cannot take arguments, so the short/long choice is handed
            // over through this field, and the result comes back through _imageName; callers that
            // overlap on one instance would share both fields.
            _isShort = isShort;
            //Threads to generate images
            Exception workerError = null;
            System.Threading.Thread t = new System.Threading.Thread(() =>
            {
                try { GetReportViewerImageName(); }
                catch (Exception ex) { workerError = ex; }
            });
            // The thread's culture and UI culture are set before Start, so the resources and
            // number formats used while building the image follow languageCode rather than the
            // calling thread. An unknown languageCode makes the CultureInfo constructor throw
            // here, before any thread starts.
            t.CurrentCulture = new System.Globalization.CultureInfo(languageCode);
            t.CurrentUICulture = new System.Globalization.CultureInfo(languageCode);
            t.Start();
            // Join blocks the caller until the image is produced, so _imageName is read only after
            // the worker has written it. An exception on the worker thread is captured there and
            // rethrown to this caller after Join.
            t.Join();
            if (workerError != null)
                throw workerError;
            return _imageName;
        }

        /// <summary>
        /// Gets the name of the report viewer image.
        /// </summary>
        /// <returns></returns>
        protected virtual void GetReportViewerImageName()
        {
            // An override must set _imageName, because GetReportViewerImageNameThread returns that
            // field once this method finishes.
            throw new NotImplementedException();
        }

        protected Dictionary<string, FrameworkElement> _reportControls;
        protected FrameworkElement noteViewer;
        protected string _imageName;
        protected bool _isShort;

        /// <summary>
        /// Prepares the report controls.
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<string, FrameworkElement> PrepareReportControls(bool isShort, string languageCode)
        {
            // The report controls are built once and then reused. The first call creates, sizes
            // and binds the viewer; later calls keep that same viewer and only re-key it under a
            // newly generated image name. _reportControls must be assigned before the first call,
            // because this method never creates it.
            if (_reportControls.Count == 0)
            {
                FrameworkElement rView = GetReportViewer();
                // Width and height are each pinned by setting the value, the maximum and the
                // minimum alike, so layout cannot stretch or shrink the viewer away from 605 by
                // 265 when it is rendered to an image.
                double reportWidth = 605;
                double reportHeight = 265;
                rView.Width = reportWidth;
                rView.MaxWidth = reportWidth;
                rView.MinWidth = reportWidth;

                rView.Height = reportHeight;
                rView.MaxHeight = reportHeight;
                rView.MinHeight = reportHeight;

                rView.DataContext = Data;
                ((IFrameworkElementGetable)rView).RaportViewerPrepare(16, -16, 1);
                // The dictionary key is the image name produced on the culture-bound thread, so
                // each entry pairs one generated image with the viewer it came from.
                this._reportControls.Add(GetReportViewerImageNameThread(isShort, languageCode), rView);
            }

            else
            {
                // At most one entry exists at this point, so First always finds the viewer stored
                // by the earlier call. The map is cleared and refilled so that the old image name
                // never remains as a second key.
                FrameworkElement externalReport = _reportControls.Values.First();
                _reportControls.Clear();
                _reportControls.Add(GetReportViewerImageNameThread(isShort, languageCode), externalReport);
            }
            return _reportControls;
        }
    }
}
