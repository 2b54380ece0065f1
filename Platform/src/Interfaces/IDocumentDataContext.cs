/*
 * Declares document operations for a data context, mostly keyed by a DocumentInfo and returning
 * the affected Document, Comment or Attachment, or a bool.
 */
using System;
using Platform.ViewModel.TreeView;
using BIM.PlatformAccessLayer.NorvaRoPlatform;

namespace Platform.Interfaces
{
    /// <summary>
    /// Provides a central storage container for all document data.
    /// </summary>
    interface IDocumentDataContext : IDataContext
    {
        void SetSelectedDocument(DocumentViewModel viewModel);

        Document GetDocument(DocumentInfo info);

        Document RenameDocument(DocumentInfo info);

        Comment AddComment(DocumentInfo info);

        Attachment AddAttachement(DocumentInfo info);

        bool RemoveAttachment(DocumentInfo info, Attachment attachment);

        bool OpenAttachment(DocumentInfo info, Attachment attachment);

        /// <summary>
        /// Returns nothing; the outcome reaches the caller through the callback, which receives a
        /// DocumentInfo and a bool.
        /// </summary>
        void RemoveDocument(DocumentInfo info, Action<DocumentInfo, bool> callback);
    }
}
