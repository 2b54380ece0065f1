namespace Platform.Interfaces
{
    /// <summary>
    /// Provides a central storage container for all project relevant data.
    /// </summary>
    interface IProjectDataContext : IDataContext
    {
        /// <summary>
        /// Document selection, fetching, renaming, removal, comments and attachments for the
        /// project are reached through this context.
        /// </summary>
        IDocumentDataContext DocumentContext { get; }
    }
}
