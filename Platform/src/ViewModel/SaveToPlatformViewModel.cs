/*
 * Backs a dialog that saves a calculation element to a document on the platform: Init logs in
 * through a proxy and starts an asynchronous project fetch, and GetUserProjectsComplete fills the
 * shared project, owner, document and tag collections the view binds to. Owner and project choices
 * swap in filtered collections, and choosing a document queues a reset of tag selections to match
 * it. The save and add-document commands call the platform, and failures are kept as a numeric
 * code in _error that Error later shows as a message box and replaces. Init needs ElementToSave
 * and ParentWindow set first, and Close releases the login proxy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Input;
using BIM.PlatformAccessLayer;
using BIM.PlatformAccessLayer.NorvaRoPlatform;
using Platform.Assets.Resources;
using Platform.Helpers;
using Platform.Interfaces;
using Platform.Views.Dialogs;

namespace Platform.ViewModel
{
    internal class SaveToPlatformViewModel : BaseViewModel, IDataContext
    {
        #region fields

        private UserStatus _userStatus;
        private bool _isBusy;
        /// <summary>
        /// Tag of the calculation application, read from ElementToSave in Init; it is kept first in
        /// AllTags, selected for any chosen document, and given to every new document.
        /// </summary>
        private string _calcAppId;
        /// <summary>
        /// Login proxy created in Init and used by add-document, logout and GetProxy; Close
        /// disposes it and sets it to null, so those must not run afterwards.
        /// </summary>
        private PlatformProxy _proxy;
        /// <summary>
        /// Kept so Close can unregister the same delegate instance that Init registered.
        /// </summary>
        private EventHandler<GetUserProjectsCompletedEventArgs> _getUserProjectsHandler;
        private CommandHelper _saveCommand;
        private CommandHelper _addDocumentCommand;

        private DocumentInfo _selectedDocumentInfo;
        private ProjectInfo _selectedProjectInfo;
        /// <summary>
        /// Empty means no owner filter, so Projects returns the full list.
        /// </summary>
        private string _selectedOwner = string.Empty;
        private string _selectedProject = string.Empty;

        private bool _isNetworkAvailable;

        private readonly ObservableCollection<TagViewModel> _allTags = new ObservableCollection<TagViewModel>();
        private readonly ObservableCollection<string> _ownersNames = new ObservableCollection<string>();
        private readonly ObservableCollection<ProjectInfo> _projects = new ObservableCollection<ProjectInfo>();
        private readonly ObservableCollection<ProjectInfo> _projectsFiltered = new ObservableCollection<ProjectInfo>();
        private readonly ObservableCollection<DocumentInfo> _documentsObservation = new ObservableCollection<DocumentInfo>();
        /// <summary>
        /// Not readonly because ProjectSelectionChanged replaces it with a new collection instead
        /// of refilling it.
        /// </summary>
        private ObservableCollection<DocumentInfo> _documentsObservationFiltered = new ObservableCollection<DocumentInfo>();

        /// <summary>
        /// Pending error code: 0 means none, 3 is set when the network drops, and other values come
        /// through the ref argument of the platform save helper; Error shows the message for it and
        /// then stores the next code.
        /// </summary>
        private int _error;
        /// <summary>
        /// Megabyte limit quoted in the code 4 message; recomputed on each save.
        /// </summary>
        private int _size;

        #endregion fields

        #region methods

        internal void Init()
        {
            // ElementToSave must be set before Init, since its CalculationUnitId is read here
            // without a null check.
            _calcAppId = ElementToSave.CalculationUnitId;

            _proxy = new PlatformProxy();
            // On a successful login the status is fetched and the project request starts
            // asynchronously; the busy indicator turned on in the constructor stays on until
            // GetUserProjectsComplete runs.
            if (LoginHelper.Login(_proxy, ParentWindow))
            {
                UserStatus = _proxy.GetStatus();
                _getUserProjectsHandler = new EventHandler<GetUserProjectsCompletedEventArgs>(GetUserProjectsComplete);
                // The handler is registered before the request starts so it is in place when the
                // result arrives.
                _proxy.RegisterGetUserProjectsCompleted(_getUserProjectsHandler);
                _proxy.GetUserProjectsAsync();
            }
            else
            {
                // When LoginHelper.Login returns false the dialog is closed and no project fetch
                // starts.
                ParentWindow.Close();
            }
        }

        // cleaning
        internal void Close()
        {
            // Unregistering before disposing means the proxy no longer holds a reference to this
            // view model's handler.
            _proxy.UnregisterGetUserProjectsCompleted(_getUserProjectsHandler);
            _proxy.Dispose();
            _proxy = null;
        }

        public SaveToPlatformViewModel()
        {
            // The initial value is read right after subscribing so IsNetworkAvailable is correct
            // before any change arrives; starting offline leaves error code 3 pending.
            NetworkChange.NetworkAvailabilityChanged += NetworkChange_NetworkAvailabilityChanged;
            IsNetworkAvailable = NetworkInterface.GetIsNetworkAvailable();

            // Stays on until the project fetch completes, whether it succeeds or not.
            IsBusyIndicatorActive = true;
            _saveCommand = new CommandHelper(SaveCanExecute, SaveExecute);
            _addDocumentCommand = new CommandHelper(AddDocumentCanExecute, AddDocumentExecute);
            AddNewTagCommand = new DelegateCommand(AddNewTag, obj => true);
            LogoutCommand = new DelegateCommand(Logout, obj => true);
            // Assigning null only stores null: the setter queues tag work and raises notification
            // only for a non-null document.
            SelectedDocumentInfo = null;
        }

        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            IsNetworkAvailable = e.IsAvailable;
        }

        private void GetUserProjectsComplete(object sender, GetUserProjectsCompletedEventArgs e)
        {
            // On cancellation or error nothing is loaded, and only the busy indicator is cleared
            // at the end.
            if (!e.Cancelled && e.Error == null)
            {
                var provider = new ResourceProvider();
                var tagsList = new List<string>();
                var projectsNames = new List<string>();

                // Projects are appended in name order, and each project's documents go into the
                // combined list in title order, so that list is grouped by project rather than
                // sorted overall.
                var projects = e.Result.OrderBy(item => item.Name);
                foreach (var aProject in projects)
                {
                    _projects.Add(aProject);
                    // Each owner name is recorded once, however many projects share it.
                    if (!projectsNames.Contains(aProject.Owner))
                    {
                        projectsNames.Add(aProject.Owner);
                    }

                    var documents = aProject.Documents.OrderBy(item => item.Title);
                    foreach (var document in documents)
                    {
                        _documentsObservation.Add(document);
                    }

                    tagsList.AddRange(aProject.Documents.SelectMany(doc => doc.Tags));
                }

                // Projects still returns the unfiltered list here because no owner is chosen yet;
                // the field is set directly, so the setter's enabling of the add-document button
                // does not run, while ProjectSelectionChanged reads this field.
                _selectedProjectInfo = Projects.FirstOrDefault();
                if (_selectedProjectInfo != null)
                {
                    _selectedProject = _selectedProjectInfo.Name;
                    ProjectSelectionChanged(_selectedProjectInfo);
                }

                projectsNames.Sort();
                _ownersNames.Clear();

                // The placeholder label comes first, followed by the owner names in sorted order.
                _ownersNames.Add(provider.Labels["PlatformBrowserVM_SelectOwner"]);
                projectsNames.ForEach(n => _ownersNames.Add(n));

                // Documents now returns the first project's list when one exists; the document
                // tagged with the calculation application is preferred, else the first one. The
                // field is set directly, so no tag reset is queued and saving is not enabled.
                _selectedDocumentInfo = Documents.FirstOrDefault(d => d.Tags.Contains(_calcAppId));
                if (SelectedDocumentInfo == null)
                {
                    _selectedDocumentInfo = Documents.FirstOrDefault();
                }

                var values = new List<string>();
                values.AddRange(tagsList.Distinct());

                // Example: tags b, app, a, b with _calcAppId app become b, app, a after Distinct,
                // b, a after removal and a, b after sorting, so AllTags ends up as app, a, b.
                if (values.Contains(_calcAppId))
                {
                    values.Remove(_calcAppId);
                }

                values.Sort();

                //Add unremovable CalcApp tag
                _allTags.Add(new TagViewModel(_calcAppId, false));
                foreach (var tagName in values)
                {
                    _allTags.Add(new TagViewModel(tagName, true, false));
                }
            }

            IsBusyIndicatorActive = false;
        }

        #endregion methods

        #region properties

        internal bool IsNetworkAvailable
        {
            get
            {
                return _isNetworkAvailable;
            }
            set
            {
                _isNetworkAvailable = value;
                // Only going offline records code 3 and notifies; coming back online neither
                // notifies nor clears a pending code 3.
                if (!_isNetworkAvailable)
                {
                    _error = 3;
                    OnPropertyChanged("IsNetworkAvailable");
                }
            }
        }

        public ObservableCollection<TagViewModel> AllTags
        {
            get
            {
                return _allTags;
            }
        }

        public ObservableCollection<DocumentInfo> Documents
        {
            get
            {
                // Returns the combined list of every project's documents until a project is
                // selected, then the selected project's collection; ProjectSelectionChanged
                // replaces that collection, so the view must re-read this after the Documents
                // notification.
                if (_selectedProjectInfo == null)
                {
                    return _documentsObservation;
                }

                return _documentsObservationFiltered;
            }
        }

        public ObservableCollection<string> Owners
        {
            get
            {
                return _ownersNames;
            }
        }

        public UserStatus UserStatus
        {
            get
            {
                if (_userStatus != null)
                {
                    return _userStatus;
                }

                // With no status yet, a fresh placeholder with zero space and credits and empty
                // strings is built on each read.
                return new UserStatus { AvailableSpace = 0, Credits = 0, Roles = new[] { "" }, NickName = "", UsedSpace = 0, UserAccountManageLink = "" };
            }

            set
            {
                _userStatus = value;
                OnPropertyChanged("UserStatus");
            }
        }

        public ObservableCollection<ProjectInfo> Projects
        {
            get
            {
                // The owner-filtered list is returned once OwnerSelectionChanged has stored a
                // non-empty owner.
                if (string.IsNullOrEmpty(_selectedOwner))
                {
                    return _projects;
                }

                return _projectsFiltered;
            }
        }

        public bool IsBusyIndicatorActive
        {
            get
            {
                return _isBusy;
            }

            set
            {
                _isBusy = value;
                OnPropertyChanged("IsBusyIndicatorActive");
            }
        }

        // Element name
        public string Name
        {
            // Reads and writes go straight to ElementToSave; without an element, reads give an
            // empty string and writes are dropped without notification.
            get
            {
                if (ElementToSave != null)
                {
                    return ElementToSave.Name;
                }

                return string.Empty;
            }

            set
            {
                if (ElementToSave != null)
                {
                    ElementToSave.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        // Element description
        public string Description
        {
            // Follows the same pass-through rule as Name.
            get
            {
                if (ElementToSave != null)
                {
                    return ElementToSave.Description;
                }

                return string.Empty;
            }

            set
            {
                if (ElementToSave != null)
                {
                    ElementToSave.Description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public ProjectInfo SelectedProjectInfo
        {
            get
            {
                return _selectedProjectInfo;
            }

            set
            {
                // Only a non-null project enables the add-document button and makes WPF re-query
                // command states; clearing the selection leaves the button as it was, and no
                // property change or document refresh is raised here.
                _selectedProjectInfo = value;
                if (value != null)
                {
                    IsAddDocumentButtonActive = true;
                    CommandManager.InvalidateRequerySuggested();
                }
            }
        }

        public DocumentInfo SelectedDocumentInfo
        {
            get
            {
                return _selectedDocumentInfo;
            }

            set
            {
                // A null value is stored without notification and without touching tag selections.
                _selectedDocumentInfo = value;

                if (value != null)
                {
                    // The tag reset is queued on the current dispatcher. The change notification for
                    // SelectedDocumentInfo is raised from that queued work, not from this setter.
                    var document = value;
                    System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                    {
                        foreach (var t1 in AllTags)
                        {
                            t1.IsSelected = false;
                        }

                        var unremovableTag = AllTags.FirstOrDefault(t => t.TagName == _calcAppId);
                        if (unremovableTag != null)
                        {
                            unremovableTag.IsSelected = true;
                        }

                        // Document tags with no entry in AllTags are skipped, and the calculation
                        // tag stays selected even when the document lacks it.
                        foreach (var tag in document.Tags)
                        {
                            var tagName = tag;
                            var tagViewModel = AllTags.FirstOrDefault(t => t.TagName == tagName);
                            if (tagViewModel != null)
                            {
                                tagViewModel.IsSelected = true;
                            }
                        }

                        // Selecting any document enables saving, and the re-query makes
                        // SaveButtonCommand read the new state.
                        IsSaveButtonActive = true;
                        CommandManager.InvalidateRequerySuggested();

                        OnPropertyChanged("SelectedDocumentInfo");
                    }));
                }
            }
        }

        internal PlatformElement ElementToSave { get; set; }

        /// <summary>
        /// Read by SaveCanExecute; set by document selection and by SetButtonVisibility.
        /// </summary>
        internal bool IsSaveButtonActive { get; set; }

        internal bool IsAddDocumentButtonActive { get; set; }

        public string NewDocumentName { get; set; }

        public string NewDocumentDescription { get; set; }

        /// <summary>
        /// Optional callbacks supplied by the view; the commands invoke them only when set.
        /// </summary>
        internal Action CloseWindowAction { get; set; }

        internal Action CloseAddDocumentWindowAction { get; set; }

        public Window ParentWindow { get; set; }

        #endregion properties

        #region commands

        #region save command

        public ICommand SaveButtonCommand
        {
            get
            {
                return _saveCommand;
            }
        }

        private bool SaveCanExecute(object obj)
        {
            return IsSaveButtonActive;
        }

        private void SaveExecute(object parameter)
        {
            if (IsNetworkAvailable)
            {
                IsBusyIndicatorActive = true;
                try
                {
                    // A separate proxy is created for the save and signed in with AutoLog; the
                    // login proxy in _proxy is not used here.
                    var proxy = new PlatformProxy();

                    // The selected tags replace the chosen document's tags before upload, so
                    // deselected tags are dropped from it.
                    var selectedTags = AllTags.Where(tag => tag.IsSelected).Select(tag => tag.TagName);
                    var tagsToSend = selectedTags.ToArray();

                    if (tagsToSend != null)
                    {
                        SelectedDocumentInfo.Tags = tagsToSend;
                    }

                    // Default limit of 64 MB, kept when AutoLog fails.
                    _size = 64;

                    if (proxy.AutoLog())
                    {
                        var userStatus = proxy.GetStatus();
                        // Free space is AvailableSpace minus UsedSpace; below 64,000,000 it
                        // becomes whole megabytes by integer division, so 25,500,000 gives 25, and
                        // anything at or above gives 64.
                        var availableSpace = userStatus.AvailableSpace - userStatus.UsedSpace;
                        _size = availableSpace < 64000000 ? (int)(availableSpace / 1000000) : 64;
                        // The helper may set _error through ref, which the Error call in the
                        // finally block then reports.
                        PlatformHelper.SaveNativeElementToPlatform(proxy, ElementToSave, SelectedDocumentInfo, ref _error);
                    }
                    else
                    {
                        // A failed AutoLog is turned into an exception so the catch shows the
                        // connection failure message.
                        throw new Exception();
                    }
                }
                catch
                {
                    var provider = new ResourceProvider();
                    MessageBox.Show(provider.Labels["ConnectionFail"], provider.Labels["Common_ErrorWindowTitle"], MessageBoxButton.OK);
                }
                finally
                {
                    // Runs on success and failure alike: the dialog closes, then any pending error
                    // code is shown and replaced with 0.
                    if (CloseWindowAction != null)
                    {
                        CloseWindowAction();
                    }

                    IsBusyIndicatorActive = false;
                    Error();
                }
            }
            else
            {
                // Offline, this shows the pending code and leaves 3 pending again, so each press
                // repeats the connectivity message.
                Error(3);
            }
        }

        #endregion save command

        #region add document command

        public ICommand AddDocumentButtonCommand
        {
            get
            {
                return _addDocumentCommand;
            }
        }

        private bool AddDocumentCanExecute(object obj)
        {
            return IsAddDocumentButtonActive;
        }

        private void AddDocumentExecute(object parameter)
        {
            if (IsNetworkAvailable)
            {
                IsBusyIndicatorActive = true;
                try
                {
                    // The duplicate check uses exact, case-sensitive titles and covers only the
                    // list Documents returns; returning here still runs the finally block.
                    if (Documents.Where(doc => doc.Title.Equals(NewDocumentName)).Count() > 0)
                    {
                        var message = new NorvaRoMessageBox(
                            Labels.AddDocument_AddingUniqueTaskName, 
                            Labels.AddDocument_AddingTaskName, 
                            MessageBoxButton.OK, 
                            MessageBoxImage.Exclamation);
                        message.ShowDialog();
                        return;
                    }

                    // A new document carries only the calculation tag, the user's nickname as
                    // author and an ID of 0; the copy returned by AddDocument is what gets listed.
                    var doc = new Document();
                    doc.Info = new DocumentInfo
                    {
                        Author = _userStatus.NickName,
                        Tags = new string[] { _calcAppId },
                        Title = NewDocumentName,
                        ID = "0"
                    };
                    doc.Attachments = new Attachment[0];
                    doc.Comments = new Comment[0];
                    doc.Metadata = string.Empty;
                    doc.Description = NewDocumentDescription;
                    doc.CreationDate = DateTime.Now;
                    // Uses the login proxy from Init, so this command needs a completed login.
                    var newDoc = _proxy.AddDocument(SelectedProjectInfo, doc);
                    Documents.Add(newDoc.Info);

                    // The list is copied, cleared and refilled in title order so the same
                    // collection instance stays bound while the new title takes its sorted place.
                    var sortedDocuments = new DocumentInfo[Documents.Count()];
                    Documents.CopyTo(sortedDocuments, 0);

                    Documents.Clear();
                    foreach (var sortedDoc in sortedDocuments.OrderBy(item => item.Title))
                    {
                        Documents.Add(sortedDoc);
                    }

                    // The add-document window closes only after a successful add; any exception
                    // skips this and is discarded without a message.
                    if (CloseAddDocumentWindowAction != null)
                    {
                        CloseAddDocumentWindowAction();
                    }
                }
                catch
                {
                }
                finally
                {
                    IsBusyIndicatorActive = false;
                    Error();
                }
            }
            else
            {
                Error(3);
            }
        }

        #endregion add document command

        #region new tag command

        public ICommand AddNewTagCommand { get; set; }

        private void AddNewTag(object param)
        {
            // Non-string or blank parameters are ignored.
            var newTagName = param as string;

            if (string.IsNullOrWhiteSpace(newTagName))
            {
                return;
            }

            // A name already present by exact ordinal match is not added twice.
            var contain = AllTags.Where(t => t.TagName.Equals(newTagName)).Count() > 0;
            if (!contain)
            {
                for (int i = 0; i < AllTags.Count; i++)
                {
                    var tag = AllTags[i];
                    // Inserts before the first visible tag whose name sorts at or after the new
                    // one under culture-aware CompareTo: with visible tags a and c, b goes before
                    // c. If none qualifies, the tag is appended.
                    if ((tag.IsVisible) && (tag.TagName.CompareTo(newTagName) >= 0))
                    {
                        AllTags.Insert(i, new TagViewModel(newTagName));
                        return;
                    }
                }

                AllTags.Add(new TagViewModel(newTagName));
            }
        }

        #endregion new tag command

        #region logout command

        public ICommand LogoutCommand { get; set; }

        private void Logout(object param)
        {
            // Logs out on the login proxy and closes the dialog; needs the proxy created in Init.
            _proxy.Logout();
            ParentWindow.Close();
        }

        #endregion logout command

        #endregion commands

        #region actions

        internal override PlatformProxy GetProxy()
        {
            // Returns null after Close.
            return _proxy;
        }

        internal void DocumentSelectionChanged()
        {
        }

        internal void OwnerSelectionChanged(string owner)
        {
            // Choosing the same owner again does nothing.
            if (_selectedOwner != owner)
            {
                _selectedOwner = owner;
                _projectsFiltered.Clear();

                // Projects whose Owner equals the choice are copied into the filtered list,
                // Distinct drops repeated references, and a name no project carries gives an empty
                // list.
                var selectedProjects = _projects.Where(p => p.Owner == owner).Distinct().ToList();
                selectedProjects.ForEach(p => _projectsFiltered.Add(p));
                OnPropertyChanged("Projects");
            }
        }

        internal void ProjectSelectionChanged(ProjectInfo project)
        {
            // Works from _selectedProjectInfo rather than the argument, so the field must already
            // hold the new project; with no selection nothing changes.
            if (_selectedProjectInfo != null)
            {
                var projectDocs = _selectedProjectInfo.Documents.ToList();

                // WARNING, must be like that, otherwise causes multiple threading collision sooner or later, ObservableCollection shouldn't be constructed inline from array
                _documentsObservationFiltered = new ObservableCollection<DocumentInfo>(projectDocs);

                // The notification makes bound views re-read Documents and pick up the new
                // instance.
                OnPropertyChanged("Documents");
            }
        }

        public void Error(int newError = 0)
        {
            var provider = new ResourceProvider();
            // Switches on the pending code, not on newError.
            switch (_error)
            {
                // Because this case returns before the final assignment, a newError passed while
                // no code is pending is not stored.
                case 0:
                    //do nothing
                    return;
                case 1:
                    new NorvaRoMessageBox(provider.Labels["OpenFromPlatform_WrongCalculatorDocument"], provider.Labels["Common_ErrorWindowTitle"], MessageBoxButton.OK, MessageBoxImage.Exclamation).ShowDialog();
                    break;
                case 2:
                    new NorvaRoMessageBox(provider.Labels["ConnectionFail"], provider.Labels["Common_ErrorWindowTitle"], MessageBoxButton.OK, MessageBoxImage.Exclamation).ShowDialog();
                    break;
                case 3:
                    new NorvaRoMessageBox(provider.Labels["Info_InternetConnectivity"], provider.Labels["InvalidLoginCaption"], MessageBoxButton.OK, MessageBoxImage.Exclamation).ShowDialog();
                    break;
                case 4:
                    // Appends the limit computed during save, so 25 ends the text with 25MB!.
                    MessageBox.Show(provider.Labels["PlatformBrowser_UnableToSaveFile"] + _size + "MB!", provider.Labels["Common_ErrorWindowTitle"], MessageBoxButton.OK);
                    break;
                case 5:
                    MessageBox.Show(provider.Labels["Common_WrongFile"], provider.Labels["Common_ErrorWindowTitle"], MessageBoxButton.OK);
                    break;
                // Negative codes and codes above 5 fall here.
                default:
                    MessageBox.Show(provider.Labels["Common_UnknownError"], provider.Labels["Common_ErrorWindowTitle"], MessageBoxButton.OK);
                    break;
            }

            // After a message, the pending code becomes newError, which is 0 by default.
            _error = newError;
        }

        #endregion actions

        void IDataContext.ShowNorvaRoMessageBox(string caption, string message, MessageBoxButton messageButtons, MessageBoxImage icon)
        {
            if (ParentWindow != null)
            {
                // Queued on the window's dispatcher so callers on other threads can use it; the
                // box takes the message before the caption, and nothing is shown without a parent
                // window.
                ParentWindow.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var bwinfo = new NorvaRoMessageBox(message, caption, messageButtons, icon);
                    bwinfo.ShowDialog();
                }), null);
            }
        }

        void IDataContext.SetButtonVisibility(Buttons buttonId, bool visibility)
        {
            // Only the Open button id has an effect here, mapped to the save flag; command states
            // are not re-queried.
            if (buttonId == Buttons.Open)
            {
                IsSaveButtonActive = visibility;
            }
        }
    }
}
