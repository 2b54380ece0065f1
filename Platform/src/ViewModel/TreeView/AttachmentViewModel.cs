/*
 * Presents an Attachment in the tree view: it exposes the title, content link and IME text, and
 * raises change notification when IME is set. It converts implicitly back to the wrapped
 * Attachment.
 */
using System;
using BIM.PlatformAccessLayer.NorvaRoPlatform;

namespace Platform.ViewModel.TreeView
{
    class AttachmentViewModel : BaseViewModel
    {
        private Attachment _attachment = null;

        #region Constructors
        /// <summary>
        /// Leaves _attachment null, so reading any property of an instance built this way throws
        /// NullReferenceException.
        /// </summary>
        public AttachmentViewModel()
        {
            
        }

        public AttachmentViewModel(Attachment attachment)
        {
            if(attachment == null)
                throw new ArgumentNullException("attachment");

            _attachment = attachment; 
        }

        #endregion

        #region Properties

        public string Description
        {
            get { return _attachment.Title; }
        }

        public string ContentLink
        {
            get { return _attachment.ContentLink; }
        }

        public string IME
        {
            get { return _attachment.IME; }
            set
            {
                // Writes through to the wrapped Attachment and skips both the write and the
                // notification when the value is unchanged.
                if (value != _attachment.IME)
                {
                    _attachment.IME = value;
                    OnPropertyChanged("IME");
                }
            }
        }

        #endregion

        #region Custom conversion

        /// <summary>
        /// Hands back the wrapped instance itself, so changes made to it show through this view
        /// model. A null view model throws.
        /// </summary>
        public static implicit operator Attachment(AttachmentViewModel viewModel)
        {
            return viewModel._attachment;
        }
        #endregion

        #region Internal
        internal override BIM.PlatformAccessLayer.PlatformProxy GetProxy()
        {
            return null;
        }

        #endregion
    }
}
