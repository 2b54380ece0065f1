/*
 * Backs the WPF window that lists the user's platform projects and their documents, filters them,
 * opens one as a PlatformElement, and adds or removes comments, attachments and documents. Init
 * creates the PlatformProxy and calls Login, which registers GetUserProjectsComplete and starts
 * the asynchronous project load; that handler fills InitProjects, Projects, the owner, project and
 * author lists and AllTags. The filter methods rebuild Projects from InitProjects. The document
 * operations check IsNetworkAvailable, log in through LoginHelper, toggle IsBusyIndicatorActive
 * and record a code in _error, which Error turns into a message box and then replaces. Close
 * unregisters the handler and disposes the proxy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using BIM.PlatformAccessLayer;
using BIM.PlatformAccessLayer.NorvaRoPlatform;
using Platform.Assets.Resources;
using Platform.Helpers;
using Platform.Interfaces;
using Platform.ViewModel.TreeView;
using Platform.Views;
using Platform.Views.Dialogs;

namespace Platform.ViewModel
{
    /// <summary> View model for the platform browser window. </summary>
    internal class PlatformBrowserViewModel : BaseViewModel, IDocumentDataContext, IProjectDataContext, IDataContext
    {
        /// <summary>
        /// Owner and project last applied by FilterProjects, used to rebuild the dependent lists
        /// only when the choice changes. They are static, so every instance shares them and they
        /// persist between windows; the ProjectsNames and TaskAuthors getters choose the full or
        /// the filtered list from them.
        /// </summary>
        private static string _selectedOwner = string.Empty;
        private static string _selectedProject = string.Empty;
        private static string _selectedAuthor = string.Empty;

        /// <summary> True if the open button is active else false. </summary>
        private bool _isOpenButtonActive;

        private bool _isBusy;
        /// <summary>
        /// App id passed to Init; it is stamped on the PlatformElement in OpenExecute and used in
        /// GetUserProjectsComplete to move tags containing it to the front of AllTags.
        /// </summary>
        private string _calcAppId;
        /// <summary>
        /// Created by Init and disposed by Close; every operation uses it except
        /// RemoveDocumentAction, which makes its own proxy.
        /// </summary>
        private PlatformProxy _proxy;
        /// <summary>
        /// Kept so Close can unregister the same delegate instance that Login registered.
        /// </summary>
        private EventHandler<GetUserProjectsCompletedEventArgs> _getUserProjestsHandler;
        private CommandHelper _openCommand;
        /// <summary>
        /// Set by OpenExecute just before the window closes; the caller reads it through
        /// PlatformElement.
        /// </summary>
        private PlatformElement _platformElement;
        private bool _isNetworkOnline;
        /// <summary>
        /// Last status fetched by Login; null until a login succeeds.
        /// </summary>
        private UserStatus _userStatus;

        /// <summary> Numeric value of last error occurence. </summary>
        private int _error;

        /// <summary>
        /// Tags gathered from the loaded documents; TagsComboBox is a view over this collection.
        /// </summary>
        private ObservableCollection<TagViewModel> _allTags = new ObservableCollection<TagViewModel>();

        public ListCollectionView TagsList { get; set; }

        public ListCollectionView TagsComboBox { get; set; }

        /// <summary>
        /// Full project set from the last successful load; the filter methods start from it and
        /// never assign it.
        /// </summary>
        public ObservableCollection<ProjectViewModel> InitProjects { get; set; }

        /// <summary>
        /// Backing field of Projects, the tree view source; each filter pass replaces it with a new
        /// collection.
        /// </summary>
        private ObservableCollection<ProjectViewModel> _projectsObservation = new ObservableCollection<ProjectViewModel>();
        private ObservableCollection<ProjectViewModel> _projectsObservationFiltered = new ObservableCollection<ProjectViewModel>();

        /// <summary>
        /// Combo box sources: each list holds a localized placeholder label at index 0 followed by
        /// sorted distinct names. The Filtered lists hold the narrowed choices once an owner or
        /// project is picked.
        /// </summary>
        private static ObservableCollection<string> _projectOwners = new ObservableCollection<string>();
        private static ObservableCollection<string> _projectsNames = new ObservableCollection<string>();
        private static ObservableCollection<string> _taskAuthors = new ObservableCollection<string>();
        private static ObservableCollection<string> _projectsNamesFiltered = new ObservableCollection<string>();
        private static ObservableCollection<string> _taskAuthorsFiltered = new ObservableCollection<string>();

        /// <summary>
        /// Shows only documents that carry at least one chosen tag, where a tag counts as chosen
        /// when it is selected or hidden. Filtering applies only when more than one tag counts;
        /// with zero or one, Projects is rebuilt from InitProjects with all documents. Example:
        /// chosen {a, b}; document tags {b, c} share b and are kept, tags {c} share none and are
        /// dropped.
        /// </summary>
        public void FilterByTags()
        {
            IEnumerable<string> selTags = this.AllTags.Where(t => t.IsSelected || !t.IsVisible).Select(t => t.TagName);

            if (selTags.Count() > 1)
            {
                this.Projects = new ObservableCollection<ProjectViewModel>();

                // Fresh view models are built from each ProjectInfo, and the removals below act on
                // these new view models' Documents.
                this.InitProjects.ToList().ForEach(p => this.Projects.Add(new ProjectViewModel(p.ProjectInfo, this)));

                this.Projects.ToList().ForEach(p =>
                {
                    List<DocumentViewModel> result = p.Documents.Where(d => d.Info.Tags.Intersect(selTags).Count() > 0).ToList();
                    p.Documents.Clear();
                    result.ForEach(d => p.Documents.Add(d));
                    p.CountDocuments = result.Count;
                });

                return;
            }

            this.Projects = new ObservableCollection<ProjectViewModel>();

            this.InitProjects.ToList().ForEach(p => this.Projects.Add(new ProjectViewModel(p.ProjectInfo, this)));

            // Without filtering, CountDocuments is each project's full document count.
            this.Projects.ToList().ForEach(p => p.CountDocuments = p.Documents.Count);
        }

        /// <summary>
        /// Replaces Projects with the projects whose name contains input; string.Contains is
        /// ordinal, so the match is case-sensitive. Blank or whitespace input returns without
        /// touching Projects, and documents are not filtered here.
        /// </summary>
        public void SearchInProjects(string input)
        {
            if (String.IsNullOrWhiteSpace(input))
            {
                return;
            }

            IEnumerable<ProjectViewModel> query = null;
            query = this.InitProjects.Where(p => p.ProjectName.Contains(input));

            this.Projects = new ObservableCollection<ProjectViewModel>();
            query.ToList().ForEach(p => this.Projects.Add(new ProjectViewModel(p.ProjectInfo, this)));
        }

        /// <summary>
        /// Applies the filters in a fixed order: owner, project name, author, selected tags, then
        /// title text, narrowing first the project query and then each project's Documents. An
        /// empty or null argument skips its filter. It ends by sorting documents by name and
        /// showing the empty-result message when no document remains.
        /// </summary>
        public void FilterProjects(string owner, string projectName, string author, string searchInput)
        {
            // Works on a copy of InitProjects, so narrowing query never changes it.
            IEnumerable<ProjectViewModel> query = new List<ProjectViewModel>(this.InitProjects.Distinct());
            var language = new ResourceProvider();

            if (!string.IsNullOrEmpty(owner))
            {
                query = query.Where(p => p.Owner.Equals(owner)).Distinct();
            }

            // The project name list is rebuilt only when the owner changes. For a new non-empty
            // owner it gets the placeholder and that owner's sorted distinct project names, and a
            // projectName missing from them is cleared. Example: owner A has P1 and P2 and
            // projectName is P3, so projectName becomes empty and both projects stay instead of
            // none.
            if (_selectedOwner != owner)
            {
                _selectedOwner = owner;

                if (!string.IsNullOrEmpty(owner))
                {
                    _projectsNamesFiltered.Clear();
                    var projects = query.Select(p => p.ProjectName).Distinct().ToList();
                    projects.Sort();
                    _projectsNamesFiltered.Insert(0, language.Labels["PlatformBrowserVM_SelectProject"]);
                    projects.ForEach(p => _projectsNamesFiltered.Add(p));

                    if (!_projectsNamesFiltered.Contains(projectName))
                    {
                        projectName = string.Empty;
                    }
                }

                // Raised also when the owner becomes empty; the getter then returns the full list
                // again.
                OnPropertyChanged("ProjectsNames");
            }

            if (!string.IsNullOrEmpty(projectName))
            {
                query = query.Where(p => p.ProjectName.Equals(projectName)).Distinct();
            }

            // Same pattern one level down: a changed, non-empty project rebuilds
            // _taskAuthorsFiltered from the authors of the remaining documents, and an author not
            // found there is cleared.
            if (_selectedProject != projectName)
            {
                _selectedProject = projectName;

                if (!string.IsNullOrEmpty(projectName))
                {
                    _taskAuthorsFiltered.Clear();
                    List<string> authors = query.SelectMany(p => p.Documents.Select(d => d.Info.Author)).Distinct().ToList();
                    authors.Sort();
                    _taskAuthorsFiltered.Insert(0, language.Labels["PlatformBrowserVM_SelectAuthor"]);
                    authors.ForEach(n => _taskAuthorsFiltered.Add(n));

                    if (!_taskAuthorsFiltered.Contains(author))
                    {
                        author = string.Empty;
                    }
                }

                OnPropertyChanged("TaskAuthors");
            }

            // From here the filters act per document: each remaining project gets a new view model
            // whose Documents are narrowed in place, with CountDocuments set to the number left.
            this.Projects = new ObservableCollection<ProjectViewModel>();

            query.ToList()
                .ForEach(p => this.Projects.Add(new ProjectViewModel(p.ProjectInfo, this)));

            if (!string.IsNullOrEmpty(author))
            {
                foreach (ProjectViewModel p in this.Projects)
                {
                    List<DocumentViewModel> result = p.Documents.Where(d => d.Info.Author == author).ToList();
                    p.Documents.Clear();
                    result.ForEach(d => p.Documents.Add(d));
                    p.CountDocuments = result.Count;
                }
            }

            // A document must carry every selected tag. Example: selected {x, y}; tags {x, y, z}
            // intersect to 2, equal to the 2 selected, so it stays; tags {x} give 1 and it is
            // removed. Unlike FilterByTags, hidden unselected tags do not count here.
            IEnumerable<string> selTags = this.AllTags.Where(t => t.IsSelected).Select(t => t.TagName);
            if (selTags.Count() > 0)
            {
                foreach (ProjectViewModel p in this.Projects)
                {
                    List<DocumentViewModel> result = p.Documents.Where(d => d.Info.Tags.Intersect(selTags).Count() == selTags.Count()).ToList();
                    p.Documents.Clear();
                    result.ForEach(d => p.Documents.Add(d));
                    p.CountDocuments = result.Count;
                }
            }

            // Title match is case-insensitive: both sides are lower-cased with the invariant
            // culture before Contains.
            if (!string.IsNullOrWhiteSpace(searchInput))
            {
                foreach (ProjectViewModel p in this.Projects)
                {
                    List<DocumentViewModel> result = p.Documents.Where(d => d.Info.Title.ToLowerInvariant().Contains(searchInput.ToLowerInvariant())).ToList();
                    p.Documents.Clear();
                    result.ForEach(d => p.Documents.Add(d));
                    p.CountDocuments = result.Count;
                }
            }

            // Documents are sorted by DocumentName; projects keep their order from InitProjects.
            foreach (ProjectViewModel project in this.Projects)
            {
                CollectionHelper.Sort<DocumentViewModel, string>(project.Documents, (DocumentViewModel item) => { return (item).DocumentName; });
            }

            OnPropertyChanged("Projects");
            // The message is visible only when the document total over all projects is zero.
            this.FilterErrorMsgVisibility = this.Projects.Sum(p => p.Documents.Count()) > 0 ? Visibility.Collapsed : Visibility.Visible;
        }

        private Visibility _filterErrorMsgVisibility = Visibility.Collapsed;

        /// <summary> Initializes a new instance of the PlatformBrowserViewModel class with default settings. </summary>
        public PlatformBrowserViewModel()
        {
            // Availability is tracked from construction on; the handler only updates
            // IsNetworkAvailable.
            NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(this.NetworkChange_NetworkAvailabilityChanged);

            this.IsNetworkAvailable = NetworkInterface.GetIsNetworkAvailable();

            this.InitProjects = new ObservableCollection<ProjectViewModel>();

            // Stays on until GetUserProjectsComplete clears it after the load that Login starts.
            this.IsBusyIndicatorActive = true;

            // Open is enabled only while IsOpenButtonActive is true; the tag and logout commands
            // can always execute.
            _openCommand = new CommandHelper(OpenCanExecute, OpenExecute);

            this.AddNewTagCommand = new DelegateCommand(this.AddNewTag, obj => { return true; });

            this.RemoveTagCommand = new DelegateCommand(this.RemoveTag, obj => { return true; });

            this.LogoutCommand = new DelegateCommand(this.Logout, obj => { return true; });

            // A view over AllTags, so tags added later by GetUserProjectsComplete appear in it.
            this.TagsComboBox = new ListCollectionView(this.AllTags);
        }

        public void RefreshTreeview()
        {
            // Setting null first gives the bound view a different value before InitProjects is
            // assigned, which assigning the same collection again alone would not. Afterwards
            // Projects and InitProjects are the same collection.
            this.Projects = null;
            this.Projects = this.InitProjects;
        }

        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            this.IsNetworkAvailable = e.IsAvailable;
        }

        /// <summary>
        /// Handler for the load started by Login. On success it rebuilds the lists from e.Result;
        /// on cancel or error it leaves them as they were. In both cases it clears the busy
        /// indicator.
        /// </summary>
        private void GetUserProjectsComplete(object sender, GetUserProjectsCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null)
            {
                // These go through the static getters, so while an owner or project from an
                // earlier filter is still selected, the filtered list is the one cleared and
                // refilled below.
                ProjectOwners.Clear();
                ProjectsNames.Clear();
                TaskAuthors.Clear();
                this.Projects = new ObservableCollection<ProjectViewModel>();
                this.InitProjects.Clear();

                List<string> tags = new List<string>();
                List<string> projNames = new List<string>();
                List<string> ownerNames = new List<string>();
                List<string> uploaders = new List<string>();

                foreach (ProjectInfo project in e.Result)
                {
                    // Two separate view models per project: one for the displayed Projects, one
                    // for InitProjects.
                    this.Projects.Add(new ProjectViewModel(project, this));
                    this.InitProjects.Add(new ProjectViewModel(project, this));
                    // Tags are collected with duplicates and deduplicated below; owner, project
                    // and author names are deduplicated as they are added.
                    tags.AddRange(project.Documents.SelectMany(doc => doc.Tags));

                    if (!ownerNames.Contains(project.Owner))
                    {
                        ownerNames.Add(project.Owner);
                    }

                    if (!projNames.Contains(project.Name))
                    {
                        projNames.Add(project.Name);
                    }

                    foreach (DocumentInfo doc in project.Documents)
                    {
                        if (!uploaders.Contains(doc.Author))
                        {
                            uploaders.Add(doc.Author);
                        }
                    }
                }

                var language = new ResourceProvider();

                ownerNames.Sort();
                // Each list is sorted and its localized placeholder label placed at index 0 ahead
                // of the names.
                ProjectOwners.Insert(0, language.Labels["PlatformBrowserVM_SelectOwner"]);
                ownerNames.ForEach(item => ProjectOwners.Add(item));

                projNames.Sort();
                ProjectsNames.Insert(0, language.Labels["PlatformBrowserVM_SelectProject"]);
                projNames.ForEach(item => ProjectsNames.Add(item));

                uploaders.Sort();
                TaskAuthors.Insert(0, language.Labels["PlatformBrowserVM_SelectAuthor"]);
                uploaders.ForEach(item => TaskAuthors.Add(item));

                // Tags containing _calcAppId come first, sorted, and only the first of them gets
                // true as the third TagViewModel argument; the rest follow sorted with false.
                // Example: app id "calc" and tags {z, b-calc, a-calc} give a-calc (true), b-calc
                // (false), z (false). With an empty app id all tags are added in plain sorted
                // order.
                if (tags.Count > 0)
                {
                    List<string> tagsTemp = new List<string>(tags.Distinct());

                    if (!string.IsNullOrEmpty(_calcAppId))
                    {
                        var result = tagsTemp.Where(t => t.Contains(_calcAppId)).ToList();
                        result.Sort();
                        int i = 0;
                        foreach (string tag in result)
                        {
                            _allTags.Add(new TagViewModel(tag, true, i++ == 0));
                            tagsTemp.Remove(tag);
                        }
                    }

                    tagsTemp.Sort();

                    foreach (var tag in tagsTemp)
                    {
                        _allTags.Add(new TagViewModel(tag, true, false));
                    }
                }
            }

            // Runs after failed or cancelled loads too, so the indicator does not stay on once a
            // load completes.
            this.IsBusyIndicatorActive = false;
        }

        /// <summary> Gets or sets network status. This is used for determining internet connection. </summary>
        internal bool IsNetworkAvailable
        {
            get
            {
                return _isNetworkOnline;
            }

            set
            {
                _isNetworkOnline = value;

                // Going offline sets _error to 3, so the next Error call shows the connectivity
                // message, and raises a change; coming back online raises nothing and leaves
                // _error as it is.
                if (!_isNetworkOnline)
                {
                    _error = 3;
                    this.OnPropertyChanged("IsNetworkAvailable");
                }
            }
        }

        /// <summary> Gets or sets parent window. Used for setting of window owner. </summary>
        public Window ParentWindow { get; set; }

        public ObservableCollection<TagViewModel> AllTags
        {
            get
            {
                return _allTags;
            }
        }

        /// <summary>
        /// True when at least one tag is still unselected.
        /// </summary>
        public bool HasTags
        {
            get
            {
                return this.AllTags.Where(t => !t.IsSelected).Count() > 0;
            }
        }

        /// <summary> Gets or sets list of projetcs owners. </summary>
        public static ObservableCollection<string> ProjectOwners
        {
            get
            {
                return _projectOwners;
            }

            set
            {
                _projectOwners = value;
            }
        }

        /// <summary> Gets or sets list of projetcs names. </summary>
        public static ObservableCollection<string> ProjectsNames
        {
            get
            {
                // Full list while no owner is chosen, otherwise the list FilterProjects built for
                // that owner; the setter replaces only the full list.
                if (string.IsNullOrEmpty(_selectedOwner))
                {
                    return _projectsNames;
                }
                else
                {
                    return _projectsNamesFiltered;
                }
            }

            set
            {
                _projectsNames = value;
            }
        }

        /// <summary> Gets or sets list of task authors. </summary>
        public static ObservableCollection<string> TaskAuthors
        {
            get
            {
                // Full author list while no project is chosen, otherwise the list FilterProjects
                // built for that project.
                if (string.IsNullOrEmpty(_selectedProject))
                {
                    return _taskAuthors;
                }
                else
                {
                    return _taskAuthorsFiltered;
                }
            }

            set
            {
                _taskAuthors = value;
            }
        }

        /// <summary> Gets list of time ranges. </summary>
        public static ObservableCollection<string> TimeRangeOptions
        {
            get
            {
                // A new collection of the localized labels is built on each read.
                return new ObservableCollection<string>()
                {
                    Platform.Assets.Resources.Labels.PlatformBrowserVM_SelectTimeRange,
                    Platform.Assets.Resources.Labels.PlatformBrowserVM_LastWeek,
                    Platform.Assets.Resources.Labels.PlatformBrowserVM_LastMonth,
                    Platform.Assets.Resources.Labels.PlatformBrowserVM_LastYear
                };
            }
        }

        /// <summary> Gets or sets a value indicating whether IsBusyIndicatorActive. Used when things which takes a while. </summary>
        public bool IsBusyIndicatorActive
        {
            get
            {
                return _isBusy;
            }

            set
            {
                // Raises a change only when the value actually changes.
                if (_isBusy != value)
                {
                    _isBusy = value;
                    OnPropertyChanged("IsBusyIndicatorActive");
                }
            }
        }

        /// <summary> Gets or sets bound property to treeview items source. </summary>
        public ObservableCollection<ProjectViewModel> Projects
        {
            get
            {
                return _projectsObservation;
            }

            set
            {
                // Raises a change on every assignment, even of the same collection.
                _projectsObservation = value;
                OnPropertyChanged("Projects");
            }
        }

        /// <summary> Gets or sets property which stores informations about logged user. </summary>
        public UserStatus UserStatus
        {
            get
            {
                // Until Login stores a status, each read returns a new placeholder with zero
                // values and empty strings; the placeholder is not stored.
                if (_userStatus != null)
                {
                    return _userStatus;
                }
                else
                {
                    return new UserStatus()
                    {
                        AvailableSpace = 0,
                        Credits = 0,
                        Roles = new string[] { "" },
                        NickName = "",
                        UsedSpace = 0,
                        UserAccountManageLink = "",
                    };
                }
            }

            set
            {
                _userStatus = value;
                OnPropertyChanged("UserStatus");
            }
        }

        public Visibility FilterErrorMsgVisibility
        {
            get
            {
                return _filterErrorMsgVisibility;
            }

            set
            {
                _filterErrorMsgVisibility = value;
                OnPropertyChanged("FilterErrorMsgVisibility");
            }
        }

        /// <summary> Gets platform element instance. </summary>
        internal PlatformElement PlatformElement
        {
            get
            {
                return _platformElement;
            }
        }

        /// <summary> Internal property which Action platform browser window close method is bound to. </summary>
        internal Action WindowCloseAction { get; set; }

        /// <summary> Gets or sets a value indicating whether the open button is active. </summary>
        private bool IsOpenButtonActive
        {
            get
            {
                return _isOpenButtonActive;
            }

            set
            {
                _isOpenButtonActive = value;
                // Asks WPF's CommandManager to re-query CanExecute, and OpenCanExecute returns
                // this value, so the Open button follows it.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary> Gets or sets currently selected document. </summary>
        private DocumentViewModel SelectedDocument { get; set; }

        public ICommand OpenButtonCommand
        {
            get
            {
                return _openCommand;
            }
        }

        private bool OpenCanExecute(object obj)
        {
            return this.IsOpenButtonActive;
        }

        /// <summary> This method executes the button open from platform.  </summary>
        /// <param name="parameter">object parameter. </param>
        private void OpenExecute(object parameter)
        {
            // Offline, only the connectivity message is shown through Error(3). Online, _error is
            // set to 0 first so the Error call in finally shows only a code reached in this run.
            if (this.IsNetworkAvailable)
            {
                this.IsBusyIndicatorActive = true;
                this._error = 0;
                try
                {
                    // Without a selected document nothing happens and Error finds code 0.
                    if (this.SelectedDocument != null)
                    {
                        // A new PlatformElement carries the app id into
                        // LoadNativeElementToPlatform.
                        var pe = new PlatformElement();
                        pe.CalculationUnitId = this._calcAppId;

                        if (LoginHelper.Login(this._proxy, this.ParentWindow))
                        {
                            // The element is kept and the window closed when loading succeeds, or
                            // when it fails but Metadata was filled; a failure with no Metadata
                            // records code 1, and a failed login records code 2.
                            if (PlatformHelper.LoadNativeElementToPlatform(this._proxy, pe, this.SelectedDocument))
                            {
                                this._platformElement = pe;

                                if (this.WindowCloseAction != null)
                                {
                                    this.WindowCloseAction();
                                }
                            }
                            else if (pe.Metadata != null)
                            {
                                this._platformElement = pe;

                                if (this.WindowCloseAction != null)
                                {
                                    this.WindowCloseAction();
                                }
                            }
                            else
                            {
                                this._error = 1;
                            }
                        }
                        else
                        {
                            this._error = 2;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    // Exceptions are discarded; this still clears the busy indicator and shows
                    // whatever code was reached.
                    this.IsBusyIndicatorActive = false;
                    this.Error();
                }
            }
            else
            {
                this.Error(3);
            }
        }

        /// <summary> This methods shows error to user following the "_error" value. </summary>
        public void Error(int newError = 0)
        {
            // Shows the message for the stored code, then stores newError. Code 0 returns before
            // that assignment, so newError is stored only after a message was shown. Each box is
            // modal, so the call blocks until the user closes it.
            var language = new ResourceProvider();
            switch (this._error)
            {
                case 0:
                    {
                        return;
                    }

                case 1:
                    {
                        var error = new NorvaRoMessageBox(language.Labels["OpenFromPlatform_WrongCalculatorDocument"], language.Labels["Common_ErrorWindowTitle"], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        error.ShowDialog();
                        break;
                    }

                case 2:
                    {
                        new NorvaRoMessageBox(language.Labels["ConnectionFail"], language.Labels["Common_ErrorWindowTitle"], MessageBoxButton.OK, MessageBoxImage.Exclamation).ShowDialog();
                        break;
                    }

                case 3:
                    {
                        new NorvaRoMessageBox(language.Labels["Info_InternetConnectivity"], language.Labels["Common_ErrorWindowTitle"], MessageBoxButton.OK, MessageBoxImage.Exclamation).ShowDialog();
                        break;
                    }

                case 4:
                    {
                        new NorvaRoMessageBox(language.Labels["Info_NotLoggedIn"], language.Labels["Common_ErrorWindowTitle"], MessageBoxButton.OK, MessageBoxImage.Exclamation).ShowDialog();
                        break;
                    }
            }

            this._error = newError;
        }

        public ICommand AddNewTagCommand { get; set; }

        public ICommand RemoveTagCommand { get; set; }

        public ICommand LogoutCommand { get; set; }

        private void AddNewTag(object param)
        {
            // The command parameter must be a TagViewModel; the filter methods read its
            // IsSelected.
            TagViewModel tag = param as TagViewModel;
            tag.IsSelected = true;
        }

        private void RemoveTag(object param)
        {
            TagViewModel tag = param as TagViewModel;
            tag.IsSelected = false;
        }

        /// <summary> Internal method that removes active attachment viewmodels when attachment is overriden. </summary>
        /// <param name="info">Documentinfo.</param>
        /// <param name="overridenAttachments">List of overriden attachments.</param>
        /// <param name="newAtts">New Attachments.</param>
        private void RemoveAttachmentViewModels(DocumentInfo info, List<Attachment> overridenAttachments, Attachment[] newAtts)
        {
            this.IsBusyIndicatorActive = true;
            try
            {
                // Nothing happens when no attachment was overridden. The document is looked up
                // only in the projects currently shown, matched by == on Info.
                if (overridenAttachments.Count > 0)
                {
                    DocumentViewModel doc = this._projectsObservation.SelectMany(proj => proj.Documents).FirstOrDefault(d => d.Info == info);

                    if (doc != null)
                    {
                        AttachmentViewModel att = null;

                        foreach (var overridenAttachment in overridenAttachments)
                        {
                            // An attachment matches when its ContentLink equals the overridden one
                            // and it is not among newAtts, so the new item with that link
                            // survives. The document's own attachments are checked first,
                            // decrementing CountAttachments on removal; otherwise the first
                            // comment holding a match loses it.
                            att = doc.Attachments.FirstOrDefault(att_ => { return !newAtts.Contains((Attachment)att_) && att_.ContentLink == overridenAttachment.ContentLink; });
                            if (att != null && doc.Attachments.Remove(att))
                            {
                                doc.CountAttachments--;
                            }
                            else
                            {
                                foreach (var commentVM in doc.Comments)
                                {
                                    att = commentVM.MediaElements.FirstOrDefault(att_ => { return !newAtts.Contains((Attachment)att_) && att_.ContentLink == overridenAttachment.ContentLink; });
                                    if (att != null && commentVM.MediaElements.Remove(att))
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Clears the busy indicator and shows any pending code through Error.
                IsBusyIndicatorActive = false;
                this.Error();
            }

        }

        private void Logout(object param)
        {
            try
            {
                // Logout errors are discarded, and the window is closed in every case.
                this._proxy.Logout();
            }
            catch
            {
            }
            finally
            {
                this.Error();
            }

            this.ParentWindow.Close();
        }

        #region IDocumentDataContext

        IDocumentDataContext IProjectDataContext.DocumentContext
        {
            // Returns this same instance, which serves both interfaces.
            get { return this; }
        }

        void IDocumentDataContext.SetSelectedDocument(DocumentViewModel value)
        {
            this.SelectedDocument = value;
        }

        void IDataContext.SetButtonVisibility(Buttons buttonId, bool visibility)
        {
            // Only the Open button is handled; other ids are ignored.
            if (buttonId == Buttons.Open)
            {
                this.IsOpenButtonActive = visibility;
            }
        }

        Document IDocumentDataContext.GetDocument(DocumentInfo info)
        {
            // Returns null when offline, when login fails (code 4) or when the call throws.
            Document doc = null;

            if (this.IsNetworkAvailable)
            {
                this.IsBusyIndicatorActive = true;
                try
                {
                    if (LoginHelper.Login(this._proxy, this.ParentWindow))
                    {
                        doc = this._proxy.GetDocument(info);
                    }
                    else
                    {
                        this._error = 4;
                    }
                }
                catch
                {
                }
                finally
                {
                    this.IsBusyIndicatorActive = false;
                    this.Error();
                }
            }
            else
            {
                this.Error(3);
            }

            return doc;
        }

        Document IDocumentDataContext.RenameDocument(DocumentInfo info)
        {
            // Shows the rename dialog first and logs in only after it is confirmed. A name used by
            // any document in the shown projects is refused with a message; otherwise the document
            // is fetched, retitled and saved through UpdateDocument, and the view model with the
            // same Info.ID gets the new title. Returns the saved document, or null when cancelled,
            // refused or failed.
            Document result = null;

            if (this.IsNetworkAvailable)
            {
                this.IsBusyIndicatorActive = true;
                try
                {
                    var renameWnd = new CreateDuplicateRename(info.Title);
                    renameWnd.Owner = this.ParentWindow;
                    bool? dialogResult = renameWnd.ShowDialog();
                    if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
                    {
                        if (LoginHelper.Login(this._proxy, this.ParentWindow))
                        {
                            if (this.Projects.SelectMany(p => p.Documents).Where(docVM => docVM.DocumentName == renameWnd.newNameTextBox.Text).FirstOrDefault() != null)
                            {
                                NorvaRoMessageBox error = new NorvaRoMessageBox(
                               Assets.Resources.Labels.AddDocument_AddingUniqueTaskName,
                               Assets.Resources.Labels.AddDocument_AddingTaskName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                error.ShowDialog();
                            }
                            else
                            {
                                var doc = this._proxy.GetDocument(info);
                                doc.Info.Title = renameWnd.newNameTextBox.Text;
                                result = this._proxy.UpdateDocument(doc);
                                var docVMToRename = this.Projects.SelectMany(p => p.Documents).Where(docVM => docVM.Info.ID == info.ID).FirstOrDefault();
                                if (docVMToRename != null)
                                {
                                    docVMToRename.Info.Title = doc.Info.Title;
                                }
                            }
                        }
                        else
                        {
                            this._error = 4;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    this.IsBusyIndicatorActive = false;
                    this.Error();
                }
            }
            else
            {
                this.Error(3);
            }

            return result;
        }

        Comment IDocumentDataContext.AddComment(DocumentInfo info)
        {
            // Logs in before showing the comment dialog. On confirm, the document is fetched and
            // PlatformHelper.AddComment, given the nickname from _userStatus, fills
            // overridenAttachments; their view models are then removed, sparing the new comment's
            // Media. Returns the new comment or null.
            Comment result = null;

            if (this.IsNetworkAvailable)
            {
                this.IsBusyIndicatorActive = true;
                try
                {
                    if (LoginHelper.Login(this._proxy, this.ParentWindow))
                    {
                        var addCommentWindow = new AddComments();
                        addCommentWindow.Owner = this.ParentWindow;
                        bool? dialogResult = addCommentWindow.ShowDialog();
                        if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
                        {
                            var overridenAttachments = new List<Attachment>();
                            var doc = this._proxy.GetDocument(info);
                            result = PlatformHelper.AddComment(this._proxy, doc, addCommentWindow.ContentPaths.ToArray(), this._userStatus.NickName, addCommentWindow.CommentTitle.Text, addCommentWindow.CommentTBox.Text, ref overridenAttachments);
                            this.RemoveAttachmentViewModels(info, overridenAttachments, result.Media);
                        }
                    }
                    else
                    {
                        this._error = 4;
                    }
                }
                catch
                {
                }
                finally
                {
                    this.IsBusyIndicatorActive = false;
                    this.Error();
                }
            }
            else
            {
                this.Error(3);
            }

            return result;
        }

        Attachment IDocumentDataContext.AddAttachement(DocumentInfo info)
        {
            // Proceeds only when the image dialog returns true and the chosen file exists;
            // overridden attachments are then handled as in AddComment, sparing the one just
            // added.
            Attachment result = null;

            if (this.IsNetworkAvailable)
            {
                this.IsBusyIndicatorActive = true;
                try
                {
                    if (LoginHelper.Login(this._proxy, this.ParentWindow))
                    {
                        AddImgAttachments win = new AddImgAttachments();
                        win.Owner = this.ParentWindow;
                        if (win.ShowDialog().Value && File.Exists(win.SelectedFileFullPath))
                        {
                            var overridenAttachments = new List<Attachment>();
                            result = PlatformHelper.AddAttachment(this._proxy, info, win.SelectedFileFullPath, ref overridenAttachments);
                            this.RemoveAttachmentViewModels(info, overridenAttachments, new Attachment[] { result });
                        }
                    }
                    else
                    {
                        this._error = 4;
                    }
                }
                catch
                {
                }
                finally
                {
                    this.IsBusyIndicatorActive = false;
                    this.Error();
                }
            }
            else
            {
                this.Error(3);
            }

            return result;
        }

        bool IDocumentDataContext.OpenAttachment(DocumentInfo info, Attachment attachment)
        {
            // Downloads the attachment and passes the returned local path to Process.Start, which
            // opens it with the application registered for its type. Returns false for an empty
            // path, a failed login, an exception or no network. The finally block runs before
            // either return and calls Error before clearing the busy indicator.
            if (this.IsNetworkAvailable)
            {
                this.IsBusyIndicatorActive = true;
                try
                {
                    if (LoginHelper.Login(this._proxy, this.ParentWindow))
                    {
                        var result = PlatformHelper.DownloadAttachment(this._proxy, attachment);

                        if (string.IsNullOrEmpty(result))
                        {
                            return false;
                        }

                        System.Diagnostics.Process.Start(result);
                        return true;
                    }
                    else
                    {
                        this._error = 4;
                        return false;
                    }
                }
                catch
                {
                }
                finally
                {
                    this.Error();
                    this.IsBusyIndicatorActive = false;
                }
            }
            else
            {
                this.Error(3);
            }

            return false;
        }

        bool IDocumentDataContext.RemoveAttachment(DocumentInfo info, Attachment attachment)
        {
            // Returns PlatformHelper's result, or false on a failed login (code 4), an exception
            // or no network; the finally block still runs after the catch returns.
            bool result = false;
            if (this.IsNetworkAvailable)
            {
                this.IsBusyIndicatorActive = true;
                try
                {
                    if (LoginHelper.Login(this._proxy, this.ParentWindow))
                    {
                        result = PlatformHelper.RemoveAttachment(this._proxy, info, attachment);
                    }
                    else
                    {
                        this._error = 4;
                    }
                }
                catch
                {
                    return false;
                }
                finally
                {
                    this.IsBusyIndicatorActive = false;
                    this.Error();
                }
            }
            else
            {
                this.Error(3);
            }

            return result;
        }

        /// <summary>
        /// Lets RemoveDocumentAction run asynchronously through BeginInvoke and EndInvoke.
        /// </summary>
        private delegate bool RemoveDocumentDelegate(DocumentInfo info);

        private bool RemoveDocumentAction(DocumentInfo info)
        {
            // Runs on a thread-pool thread started by RemoveDocument. Error opens message boxes,
            // so it is sent to the window's dispatcher with Invoke, which blocks the worker until
            // Error returns, including any modal box. Returns whether the removal succeeded.
            bool result = false;
            if (this.IsNetworkAvailable)
            {
                // Starts as true. An exception, a failed login or RemoveDocument itself can make
                // it false.
                result = true;
                this.IsBusyIndicatorActive = true;
                Thread.Sleep(TimeSpan.FromSeconds(0.5d));
                try
                {
                    // A new PlatformProxy is created here instead of using the shared _proxy, and
                    // it is logged in separately on this worker thread: only calls made on the
                    // thread that made the proxy carry its session cookie.
                    var proxy = new PlatformProxy();
                    if (LoginHelper.Login(proxy, this.ParentWindow))
                    {
                        result = proxy.RemoveDocument(info);
                    }
                    else
                    {
                        result = false;
                        this._error = 4;
                    }
                }
                catch
                {
                    result = false;
                }
                finally
                {
                    this.IsBusyIndicatorActive = false;
                    this.ParentWindow.Dispatcher.Invoke(new Action(() => this.Error()));
                }
            }
            else
            {
                this.ParentWindow.Dispatcher.Invoke(new Action(() => this.Error(3)));
            }

            return result;
        }

        #endregion

        #region IDataContext

        void IDocumentDataContext.RemoveDocument(DocumentInfo info, Action<DocumentInfo, bool> callBack)
        {
            // Returns at once; RemoveDocumentAction runs on a thread-pool thread, and this
            // completion lambda runs on a worker thread as well, so callBack is not called on the
            // UI thread. EndInvoke collects the result; callBack may be null.
            var del = new RemoveDocumentDelegate(RemoveDocumentAction);
            del.BeginInvoke(info, (ar) =>
            {
                bool result = del.EndInvoke(ar);
                if (callBack != null)
                {
                    callBack(info, result);
                }
            }, null);
        }

        void IDataContext.ShowNorvaRoMessageBox(string caption, string message, MessageBoxButton messageButtons, MessageBoxImage icon)
        {
            // Queued with BeginInvoke, so it can be called from any thread and returns before the
            // box appears; without a ParentWindow nothing is shown. NorvaRoMessageBox takes the
            // message before the caption, hence the reordering.
            if (this.ParentWindow != null)
            {
                this.ParentWindow.Dispatcher.BeginInvoke(new Action(() =>
                {
                    NorvaRoMessageBox messageBox = new NorvaRoMessageBox(message, caption, messageButtons, icon);
                    messageBox.ShowDialog();
                }));
            }
        }

        #endregion

        internal override PlatformProxy GetProxy()
        {
            // Null before Init and after Close.
            return _proxy;
        }

        /// <summary> This method request the user to login to NorvaRo platform. </summary>
        /// <param name="first">If this is first try to log in. </param>
        /// <param name="refresh">If the method should refresh projects on successful log in. </param>
        /// <param name="close">If the method should close window on failed log in. </param>
        /// <returns>True if user is already logged in or successfuly just loggen in. False if the user is not logged in.</returns>
        internal bool Login(bool first = false, bool refresh = true, bool close = true)
        {
            // On success the user status is refreshed. Init is the caller passing first, which
            // registers GetUserProjectsComplete and stores the handler that Close unregisters;
            // refresh starts the asynchronous load whose result arrives in that handler. On
            // failure, close shuts the parent window.
            if (LoginHelper.Login(this._proxy, this.ParentWindow))
            {
                this.UserStatus = this._proxy.GetStatus();

                if (first)
                {
                    this._getUserProjestsHandler = new EventHandler<GetUserProjectsCompletedEventArgs>(this.GetUserProjectsComplete);
                    this._proxy.RegisterGetUserProjectsCompleted(this._getUserProjestsHandler);
                }

                if (refresh)
                {
                    this._proxy.GetUserProjectsAsync();
                }

                return true;
            }
            else
            {
                if (close)
                {
                    this.ParentWindow.Close();
                }

                return false;
            }
        }

        /// <summary> This method initalizes the platform browser. </summary>
        /// <param name="appId">String which should be same as in tags. Should be the appId used when creating the calculator. </param>
        internal void Init(string appId)
        {
            // Must run before any operation that uses _proxy: it stores the app id, creates the
            // proxy and performs the first login, which starts loading projects or closes the
            // window if login fails.
            this._calcAppId = appId;
            this._proxy = new PlatformProxy();

            this.Login(true);
        }

        /// <summary> This method should be called on window close. </summary>
        internal void Close()
        {
            try
            {
                // Unregisters the handler before disposing the proxy and then drops it; errors are
                // discarded and Error shows any pending code.
                this._proxy.UnregisterGetUserProjectsCompleted(this._getUserProjestsHandler);
                this._proxy.Dispose();
                this._proxy = null;
            }
            catch
            {
            }
            finally
            {
                this.Error();
            }
        }
    }
}
