using System;
using System.Collections.ObjectModel;
using BIM.PlatformAccessLayer.NorvaRoPlatform;
using BIM.PlatformAccessLayer;

namespace Platform.ViewModel.TreeView
{
    /// <summary>
    /// This is view model for a comments
    /// </summary>
    internal class CommentViewModel : BaseViewModel
    {
        private Comment _comment;
        public ObservableCollection<Attachment> _media = new ObservableCollection<Attachment>();
        private ObservableCollection<AttachmentViewModel> _mediaElements = new ObservableCollection<AttachmentViewModel>();

        public CommentViewModel()
        {
        }

        /// <summary>
        /// Wraps the given Comment. Author and CommentText write straight through to that object.
        /// </summary>
        public CommentViewModel(Comment comment)
        {
            // Every comment property reads _comment, so a null comment is refused here.
            if (comment == null)
                throw new ArgumentNullException("comment");

            _comment = comment;
            // Creates one AttachmentViewModel per attachment, in the comment's order.
            foreach (var media in comment.Media)
            {
                MediaElements.Add(new AttachmentViewModel(media));
            }
        }

        /// <summary>
        /// This is collection of attachments
        /// </summary>
        public ObservableCollection<Attachment> Media
        {
            get
            {
                return _media;
            }
        }

        /// <summary>
        /// This is collection of AttachmentViewModel elements
        /// </summary>
        public ObservableCollection<AttachmentViewModel> MediaElements
        {
            get
            {
                return _mediaElements;
            }
            set
            {
                // Replacing the collection raises both count-derived properties so bindings
                // re-read them.
                _mediaElements = value;
                this.OnPropertyChanged("HasMediaElements");
                this.OnPropertyChanged("CountMediaElements");
            }
        }

        /// <summary>
        /// This method returns true if collection of attachmets have a data
        /// </summary>
        public bool HasMediaElements
        {
            get
            {
                // Derived from MediaElements. With three attachments, CountMediaElements is 3 and
                // this is true; with none it is false.
                return this.MediaElements.Count > 0;
            }
        }

        /// <summary>
        /// This is an author prop
        /// </summary>
        public string Author
        {
            get
            {
                return _comment.Author;
            }
            set
            {
                // Notifies only when the value differs, so assigning the same author raises
                // nothing.
                if (value != _comment.Author)
                {
                    _comment.Author = value;
                    this.OnPropertyChanged("Author");
                }
            }
        }

        /// <summary>
        /// This is the time, when comment was created
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                return _comment.CreationDate;
            }
        }

        /// <summary>
        /// This is property returns count of media elements
        /// </summary>
        public int CountMediaElements
        {
            get
            {
                return this.MediaElements.Count;
            }
        }
        /// <summary>
        /// This is the text of comment
        /// </summary>
        public string CommentText
        {
            get
            {
                return _comment.Text;
            }
            set
            {
                // Same rule as Author: an unchanged text raises no notification.
                if (value != _comment.Text)
                {
                    _comment.Text = value;
                    this.OnPropertyChanged("CommentText");
                }
            }
        }

        /// <summary>
        /// This is a title of comment
        /// </summary>
        public string CommentTitle
        {
            get
            {
                return _comment.Title;
            }
        }

        /// <summary>
        /// This method implements parent abstract class
        /// </summary>
        /// <returns></returns>
        internal override PlatformProxy GetProxy()
        {
            // Always returns null.
            return null;
        }
    }
}
