namespace Platform.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using BIM.PlatformAccessLayer;
    using BIM.PlatformAccessLayer.NorvaRoPlatform;
    using Platform.Assets.Resources;
    using Platform.Helpers;

    /// <summary>
    /// Define the view model for loading a table of a selected project
    /// </summary>
    internal class GetTablePerProjectViewModel : BaseViewModel
    {
        /// <summary>
        /// Proxy from Platform API
        /// </summary>
        private PlatformProxy _proxy;

        /// <summary>
        /// Contains the available projects
        /// </summary>
        private ObservableCollection<ProjectInfo> _projectsObservation = new ObservableCollection<ProjectInfo>();

        /// <summary>
        /// Define whether the busy indicator is shown or not
        /// </summary>    
        private bool _isBusy;

        /// <summary>
        /// Instance of boolean
        /// </summary>
        private bool _invalidLogin;

        /// <summary>
        /// Instance of CommandHelper
        /// </summary>
        private CommandHelper _openCommand;

        /// <summary>
        /// Define selected project
        /// </summary>
        private ProjectInfo _selectedProject;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetTablePerProjectViewModel"/> class.
        /// </summary>
        public GetTablePerProjectViewModel()
        {
            // Open is always enabled; OpenExecute itself ignores clicks when no project is
            // selected.
            this._openCommand = new CommandHelper(this.OpenCanExecute, this.OpenExecute);
        }

        /// <summary>
        /// Gets or sets IsButyIndicator
        /// </summary>
        public bool IsBusyIndicatorActive
        {
            get
            {
                return this._isBusy;
            }

            set
            {
                this._isBusy = value;
                this.OnPropertyChanged("IsBusyIndicatorActive");
            }
        }

        /// <summary>
        /// Gets or sets the value InvalidLigin
        /// </summary>
        public bool InvalidLogin
        {
            get
            {
                return this._invalidLogin;
            }

            set
            {
                this._invalidLogin = value;
            }
        }

        /// <summary>
        /// Gets or sets the value ParentWindow
        /// </summary>
        public System.Windows.Window ParentWindow
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Table Name for XML file
        /// </summary>
        internal string TableName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the instance ProjectInfo
        /// </summary>
        public ProjectInfo SelectedProject
        {
            get
            {
                return this._selectedProject;
            }

            set
            {
                this._selectedProject = value;
            }
        }

        /// <summary>
        /// Gets or sets the table returned by the open command
        /// </summary>  
        internal DataTable ReturnValue { get; set; }

        /// <summary>
        /// Gets or sets List of ProjectInfo
        /// </summary>    
        public ObservableCollection<ProjectInfo> Projects
        {
            get
            {
                return this._projectsObservation;
            }

            set
            {
                this._projectsObservation = value;
                this.OnPropertyChanged("Projects");
            }
        }

        /// <summary>
        /// Init Platform browser 
        /// </summary>
        /// <param name="parentWindow">The parent windows</param>
        internal void Init(System.Windows.Window parentWindow)
        {
            // parentWindow must not be null, because a failed login closes it.
            this.ParentWindow = parentWindow;

            this.IsBusyIndicatorActive = true;

            this._proxy = new PlatformProxy();
            // On a failed login the busy flag stays set, since the window closes anyway.
            if (LoginHelper.Login(this._proxy, parentWindow))
            {
                // Get all projects
                IEnumerable<ProjectInfo> appLavelCollection = this._proxy.GetProjects();
                // Projects are appended to the existing collection, not replacing it.
                foreach (ProjectInfo info in appLavelCollection)
                {
                    this.Projects.Add(info);
                }

                this.IsBusyIndicatorActive = false;
            }
            else
            {
                this.ParentWindow.Close();
            }
        }
      
        /// <summary>
        /// Gets Command on file selected
        /// </summary>
        public ICommand OpenButtonCommand
        {
            get
            {
                return this._openCommand;
            }
        }

        /// <summary>
        /// Determine open command is executable state or not
        /// </summary>
        /// <param name="obj">The Object param </param>
        /// <returns>retun state true or flase</returns>
        private bool OpenCanExecute(object obj)
        {
                return true;
        }

        /// <summary>
        /// Excuetes code on command click
        /// </summary>
        /// <param name="parameter">Object for which excute command</param>
        private void OpenExecute(object parameter)
        {
            try
            {
                if (this.SelectedProject != null)
                {
                    // TableName must be set before the command runs; it is sent to the server with
                    // the selected project.
                    string projectTable = this._proxy.GetProjectTable(this.TableName, this.SelectedProject);

                    System.Xml.XmlReader xmlFile;
                    // DataTable.ReadXml needs the table schema inline in the returned XML. Any
                    // failure here is swallowed below.
                    xmlFile = System.Xml.XmlReader.Create(new StringReader(projectTable));
                    ReturnValue = new DataTable();
                    ReturnValue.ReadXml(xmlFile);
                    // DialogResult is set to true only after the table has loaded. On any failure
                    // it stays unset, so the caller sees false.
                    this.ParentWindow.DialogResult = true;
                }
            }
            catch (Exception)
            {
            }

            // The window closes on every click, including when no project is selected or loading
            // failed.
            this.ParentWindow.Close();
        }

        /// <summary>
        /// Get the Proxy object from platfomr API
        /// </summary>
        /// <returns>instance of proxy of BaseViewModel</returns>
        internal override PlatformProxy GetProxy()
        {
            // This is null until Init has run.
            return this._proxy;
        }
    }
}
