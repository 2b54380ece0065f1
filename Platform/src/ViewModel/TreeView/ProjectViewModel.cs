/*
 * Wraps a ProjectInfo for the tree view, with one DocumentViewModel per document, a document count
 * and a remove-document command. Built with a context, selecting the project hides the Open
 * button. Removing a document then asks for confirmation, calls the document context's
 * RemoveDocument, and on success removes the item and decrements the count on the published
 * dispatcher. The single-argument constructor has no context, so selection changes no buttons and
 * removal stops after the confirmation prompt.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BIM.PlatformAccessLayer;
using BIM.PlatformAccessLayer.NorvaRoPlatform;
using Platform.Assets.Resources;
using Platform.Helpers;
using Platform.Interfaces;
using Platform.Views;
using Platform.Views.Dialogs;
using Action = System.Action;

namespace Platform.ViewModel.TreeView
{
    class ProjectViewModel : BaseViewModel
    {
        private readonly ProjectInfo _projectInfo;
        private readonly ObservableCollection<DocumentViewModel> _documents = new ObservableCollection<DocumentViewModel>();
        /// <summary>
        /// Assigned only by the context constructor and null otherwise. IsSelected checks for that.
        /// </summary>
        private readonly Action<Buttons, bool> ButtonStateSetterAction;
        private bool _isSelected;
        private IProjectDataContext _context = null;
        private int _countDocuments;

        #region Constructors

        public ProjectViewModel()
        {

        }

        public ProjectViewModel(ProjectInfo projectInfo, IProjectDataContext context)
        {
            if (projectInfo == null)
                throw new ArgumentNullException("projectInfo");

            _projectInfo = projectInfo;
            _context = context;
            // A null context throws NullReferenceException here, after the projectInfo check has
            // passed.
            ButtonStateSetterAction = context.SetButtonVisibility; 

            foreach (var documentInfo in _projectInfo.Documents)
            {
                _documents.Add(new DocumentViewModel(documentInfo, context.DocumentContext));
            }

            // Set once here, and afterwards changed only by a successful removal. The
            // single-argument constructor leaves it at 0.
            CountDocuments = Documents.Count();

            RemoveDocumentCommand = new DelegateCommand(RemoveDocument, 
                o => true);
        }

        /// <summary>
        /// CTOR for list of documents
        /// </summary>
        /// <param name="projectInfo"></param>
        public ProjectViewModel(ProjectInfo projectInfo)
        {
            if (projectInfo == null)
                throw new ArgumentNullException("projectInfo");

            _projectInfo = projectInfo;
            foreach (var documentInfo in _projectInfo.Documents)
            {
                _documents.Add(new DocumentViewModel(documentInfo));
            }

            RemoveDocumentCommand = new DelegateCommand(RemoveDocument,
                                                        o => true);
        }

        #endregion

        #region Commands

        public ICommand RemoveDocumentCommand { get; set; }
        #endregion

        #region Properties

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                // Selecting calls SetButtonVisibility(Open, false). Clearing the selection makes
                // no call.
                if (ButtonStateSetterAction != null && _isSelected)
                {
                    ButtonStateSetterAction(Buttons.Open, false);
                }
            }
        }

        public ProjectInfo ProjectInfo
        {
            get { return _projectInfo; }
        }


        public string Owner
        {
            get { return _projectInfo.Owner; }
        }

        public ObservableCollection<DocumentViewModel> Documents
        {
            get
            {
                // Calls the Sort helper keyed on DocumentName on every read, then returns the same
                // collection instance.
                _documents.Sort(item => item.DocumentName);
                return _documents;
            }
        }

        public string ProjectName
        {
            get { return _projectInfo.Name; }
        }

        public int CountDocuments
        {
            get { return _countDocuments; }
            // Raises change notification on every set, even when the value is unchanged.
            set
            {
                _countDocuments = value;
                OnPropertyChanged("CountDocuments");
            }
        }

        #endregion

        #region Functions

        private void RemoveDocument(object param)
        {
            var doc = param as DocumentViewModel;
            // Any parameter that is not a DocumentViewModel, null included, throws
            // ArgumentNullException.
            if (doc == null)
                throw new ArgumentNullException("document");

            var msg = new NorvaRoMessageBox($"{Labels.RemoveDocDialog_AreYouSure} {doc.DocumentName}?",
                Labels.RemoveDocDialog_RemoveDocument, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
            // ShowDialog returns a nullable bool. Only an explicit true continues, and only when a
            // document context exists.
            var accepted = msg.ShowDialog();
            if (accepted != null && ((bool)accepted && _context != null && _context.DocumentContext != null))
            {
                // The callback reports whether the removal succeeded. A failure shows a message
                // and leaves the list untouched.
                _context.DocumentContext.RemoveDocument(doc.Info, (info, removed) =>
                {
                    if (!removed)
                    {
                        _context.DocumentContext.ShowNorvaRoMessageBox(
                            Labels.RemoveDocDialog_RemoveDocInfo,
                            $"{Labels.RemoveDocDialog_FailedToRemove} {doc.DocumentName} {Labels.RemoveDocDialog_TryItLater}",
                            MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        // Posts the change at SystemIdle through WindowDispather.CurrentDispacher,
                        // which PlatformBrowserDialog sets while it is open and clears to null
                        // when it closes. For example, 5 documents become 4 once the posted action
                        // runs.
                        WindowDispather.CurrentDispacher.BeginInvoke(new Action(() =>
                            {
                                _documents.Remove(doc);
                                CountDocuments--;
                            }), System.Windows.Threading.DispatcherPriority.SystemIdle);
                    }
                });
            }
        }

        #endregion

        #region Internal

        internal override PlatformProxy GetProxy()
        {
            return null;
        }

        #endregion
    }
}
