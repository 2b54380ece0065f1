/*
 * Represents one platform document in a tree. It keeps the DocumentInfo it was built with and
 * loads the full Document through the IDocumentDataContext when its toggle is first checked.
 * Loading fills Comments (newest first) and Attachments only while they are empty. The rename,
 * add-comment, add-attachment, open and remove commands call the context and then patch the local
 * collections and counters. Every set of CountAttachments or CountComments recomputes
 * HasAssetsDoc. Selecting the item shows the Open button and reports the item to the context.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using BIM.PlatformAccessLayer.NorvaRoPlatform;
using Platform.Assets.Resources;
using Platform.Interfaces;
using Platform.Views.Dialogs;
using Document = BIM.PlatformAccessLayer.NorvaRoPlatform.Document;

namespace Platform.ViewModel.TreeView
{
    /// <summary>
    /// Represents platform document as single item of a TreeView
    /// </summary>
    internal class DocumentViewModel : BaseViewModel
    {
        #region Private members

        private IDocumentDataContext _context;
        private DocumentInfo _documentInfo;

        private Document _doc;
        private ObservableCollection<CommentViewModel> _comments
            = new ObservableCollection<CommentViewModel>();

        private ObservableCollection<AttachmentViewModel> _attachments
            = new ObservableCollection<AttachmentViewModel>();
        
        /// <summary>
        /// Both callbacks are taken from the context in the two-argument constructor. With the
        /// one-argument constructor they stay null, which IsSelected checks for.
        /// </summary>
        private Action<Buttons, bool> ButtonStateSetterAction;
        private Action<DocumentViewModel> DocumentSetter;
        private bool _isSelected = false;
        
        private int _countAttachments = 0;
        private int _countComments = 0;

        /// <summary>
        /// Nullable, but starts as true. The getter recomputes it if it is ever null.
        /// </summary>
        private bool? _hasAssetsDoc = true;
        
        #endregion Private members

        /// <summary>
        /// Default class constructor
        /// </summary>
        public DocumentViewModel() { }
        
        /// <summary>
        /// Initializes new instance of DocumentViewModel class
        /// </summary>
        /// <param name="documentInfo">Platform document info</param>
        /// <param name="context">Reference to self parent</param>
        public DocumentViewModel(DocumentInfo documentInfo, IDocumentDataContext context)
        {
            // The context must not be null, because its methods are taken as callbacks below. The
            // one-argument constructor leaves the context, callbacks and commands unset.
            _context = context;

            if (documentInfo == null)
                throw new ArgumentNullException("_documentInfo");

            _documentInfo = documentInfo;
            ButtonStateSetterAction = context.SetButtonVisibility;
            DocumentSetter = context.SetSelectedDocument;

            GetDocumentCommand = new DelegateCommand(GetDocument, (obj) => { return true; });
            RenameDocumentCommand = new DelegateCommand(RenameDocument, (obj) => { return true; });
            AddCommentCommand = new DelegateCommand(AddComment, (obj) => { return true; });
            AddAttachmentCommand = new DelegateCommand(AddAttachment, (obj) => { return true; });
            OpenAttachmentCommand = new DelegateCommand(OpenAttachment, OpenAttachmentCanExecute);
            RemoveAttachmentCommand = new DelegateCommand(RemoveAttachment, (obj) => { return true; });
        }

        /// <summary>
        /// Initializes new instance of DocumentViewModel class
        /// </summary>
        /// <param name="documentInfo">Platform document info</param>
        public DocumentViewModel(DocumentInfo documentInfo)
        {
            if (documentInfo == null)
                throw new ArgumentNullException("_documentInfo");

            _documentInfo = documentInfo;
        }
        #region Public commands

        public ICommand GetDocumentCommand { get; set; }
        public ICommand RenameDocumentCommand { get; set; }
        public ICommand AddCommentCommand { get; set; }
        public ICommand AddAttachmentCommand { get; set; }
        public ICommand OpenAttachmentCommand { get; set; }
        public ICommand RemoveAttachmentCommand { get; set; }

        #endregion Public commands

        #region Properties
        
        public bool IsSelected
        {
            get { return _isSelected; }
            // Only a true value triggers the callbacks. Setting false just stores the flag.
            set 
            {
                _isSelected = value;

                if (_isSelected)
                {
                    if (ButtonStateSetterAction != null)
                        ButtonStateSetterAction(Buttons.Open, true);

                    if (DocumentSetter != null)
                        DocumentSetter(this);
                }
            }
        }

        public ObservableCollection<CommentViewModel> Comments { get { return _comments; } }

        public ObservableCollection<AttachmentViewModel> Attachments { get { return _attachments; } }

        public DocumentInfo Info { get { return _documentInfo; } }

        public string DocumentName 
        {
            get { return _documentInfo.Title; }
            
            set 
            {
                if (_documentInfo.Title != value)
                {
                    _documentInfo.Title = value;
                    OnPropertyChanged("DocumentName"); 
                }
            }
        }

        public Document DocumentDetails 
        {
            get { return _doc; }

            // A null assignment is ignored. The collections are filled only when they are empty,
            // so a later assignment (as after a rename) keeps the existing view models. The counts
            // are still recomputed on every assignment.
            set
            {
                if (value != null)
                {
                    _doc = value;
                    
                    OnPropertyChanged("DocumentDetails");
                                        
                    if(_doc.Attachments != null && Attachments.Count() == 0)
                    {
                        foreach(var attachment in _doc.Attachments)
                        {
                            _attachments.Add(new AttachmentViewModel(attachment));
                        }
                    }
                    // Counts attachments whose IME is null or does not contain "native" (a
                    // case-sensitive check). For example, IME values "pdf", null and "native-rvt"
                    // give a count of 2.
                    CountAttachments = Attachments.Where(a => a.IME == null || !a.IME.Contains("native")).Count();
                    
                    if(_doc.Comments != null && Comments.Count() == 0)
                    {
                        var orderedComments = _doc.Comments.OrderByDescending(c => c.CreationDate);
                        foreach(var comment in orderedComments)
                        {
                            _comments.Add(new CommentViewModel(comment));
                        }
                    }
                    CountComments = Comments.Count();
                }
            }
        }
        
        /// <summary>
        /// Description, CreationDate and Metadata read _doc, so DocumentDetails must be set before
        /// they are used.
        /// </summary>
        public String Description { get { return _doc.Description; } }

        public DateTime CreationDate 
        {
            get { return _doc.CreationDate; }

            set
            {
                if (value != _doc.CreationDate)
                {
                    _doc.CreationDate = value;
                    OnPropertyChanged("CreationDate");
                }
            }
        }

        public string Metadata
        {
            get { return _doc.Metadata; }

            set
            {
                if (value != _doc.Metadata)
                {
                    _doc.Metadata = value;
                    OnPropertyChanged("Metadata");
                }
            }
        }

        public int CountAttachments 
        { 
            get { return _countAttachments; }
            
            set 
            { 
                _countAttachments = value;
                OnPropertyChanged("CountAttachments");
                HasAssetsDoc = true;
            } 
        }

        public int CountComments
        {
            get { return _countComments; }
            
            set 
            { 
                _countComments = value;
                OnPropertyChanged("CountComments");
                HasAssetsDoc = true;
            } 
        }

        /// <summary>
        /// The getter falls back to the setter when the stored value is null. The result is true
        /// whenever there is at least one comment or counted attachment. For example, 0 comments
        /// and 2 attachments give true.
        /// </summary>
        public bool HasAssetsDoc
        {
            get
            {
                if (!_hasAssetsDoc.HasValue)
                {
                    HasAssetsDoc = true;
                }

                return _hasAssetsDoc.Value;
            }

            set
            {
                // The assigned value is ignored. The flag is always derived from the two counters.
                _hasAssetsDoc = CountComments + CountAttachments > 0 ? true : false;
                OnPropertyChanged("HasAssetsDoc");
            }
        }

        #endregion Properties

        #region Command methods

        /// <summary>
        /// param must be a ToggleButton. The document is fetched only on a check while
        /// DocumentDetails is still null, so later toggles reuse the loaded data.
        /// </summary>
        private void GetDocument(object param)
        {
            try
            {
                var sender = param as ToggleButton;
                if (sender.IsChecked.Value && DocumentDetails == null)
                {
                    DocumentDetails = _context.GetDocument(Info);

                    if (DocumentDetails != null)
                    {
                        foreach (Attachment att in DocumentDetails.Attachments)
                        {
                            if (string.IsNullOrEmpty(att.Title))
                                att.Title = att.ContentLink.Substring(att.ContentLink.LastIndexOf("/") + 1);

                            if (string.IsNullOrEmpty(att.IME))
                                att.IME = att.ContentLink.Substring(att.ContentLink.LastIndexOf(".") + 1);
                        }

                    }
                }
            }
            catch (Exception) { throw; }
        }

        private void RenameDocument(object param)
        {
            if (_context != null)
            {
                // The context returns the renamed Document. Both the details and the info are
                // replaced, and DocumentName is raised because its getter reads
                // _documentInfo.Title.
                var newDocument = _context.RenameDocument(_documentInfo);
                if (newDocument != null)
                {
                    DocumentDetails = newDocument;
                    _documentInfo = newDocument.Info;
                    OnPropertyChanged("DocumentName");
                }
            }
        }

        private void AddComment(object param)
        {
            if (_context != null)
            {
                Comment newComment = _context.AddComment(_documentInfo);
                if (newComment != null)
                {
                    if (newComment != null)
                        Comments.Insert(0, new CommentViewModel(newComment));

                    CountComments += 1;
                }
            }
        }

        private void AddAttachment(object param)
        {
            if (_context != null)
            {
                // Applies the same Title and IME fallbacks as GetDocument, then puts the new
                // attachment at the top of the list.
                Attachment newAttachment = _context.AddAttachement(_documentInfo);
                if (newAttachment != null)
                {
                    if (string.IsNullOrEmpty(newAttachment.Title))
                        newAttachment.Title = newAttachment.ContentLink.Substring(newAttachment.ContentLink.LastIndexOf("/") + 1);

                    if(string.IsNullOrEmpty(newAttachment.IME))
                        newAttachment.IME = newAttachment.ContentLink.Substring(newAttachment.ContentLink.LastIndexOf(".") + 1);

                    Attachments.Insert(0, new AttachmentViewModel(newAttachment));
                    CountAttachments += 1;
                }
            }
        }

        private void OpenAttachment(object param)
        {
            if (_context != null)
            {
                // param is expected to be an AttachmentViewModel, and the cast yields the
                // Attachment passed to the context.
                var atta = (Attachment)(param as AttachmentViewModel);
                _context.OpenAttachment(_documentInfo, atta);
            }
        }

        private bool OpenAttachmentCanExecute(object obj) { return true; }

        /// <summary>
        /// Asks for confirmation with a Yes/No box naming the attachment. Only a true dialog result
        /// goes on to the context's removal. The list entry is removed only when the context
        /// reports success.
        /// </summary>
        private void RemoveAttachment(object param)
        {
            ResourceProvider rp = new ResourceProvider();
            AttachmentViewModel attVM = param as AttachmentViewModel;

            string question = rp.Labels["RemoveAttachDialog_AreYouSure"] + attVM.Description + " ?";
            string caption = rp.Labels["RemoveAttachDialog_RemoveDocument"];
            
            var remAttQuestion = new NorvaRoMessageBox(question, caption,
                                                        System.Windows.MessageBoxButton.YesNo,
                                                        System.Windows.MessageBoxImage.Exclamation);


            if (remAttQuestion.ShowDialog() == true)
            {
                if (_context != null)
                {
                    var comment = param as AttachmentViewModel;

                    var success = _context.RemoveAttachment(_documentInfo, (Attachment)comment);
                    
                    if (success)
                        Attachments.Remove(comment);
                    
                    CountAttachments -= 1;
                }
            }
        }

        #endregion Command methods

        /// <summary>
        /// Lets a view model be passed wherever a DocumentInfo is expected, yielding the info it
        /// currently holds.
        /// </summary>
        public static implicit operator DocumentInfo(DocumentViewModel viewModel)
        {
            return viewModel._documentInfo;
        }

        /// <summary>
        /// This tree item supplies no proxy of its own.
        /// </summary>
        internal override BIM.PlatformAccessLayer.PlatformProxy GetProxy()
        {
            return null;
        }
    }
}
