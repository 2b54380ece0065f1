namespace WoodConnections.Controls
{
    /// <summary>
    /// A page of the database layout: the tabs tell it when it is shown, left or refreshed.
    /// </summary>
    public interface ITSdUnitOfCommand
    {
        void Refresh();

        void Selected(bool reload);

        /// <summary>
        /// False keeps the page shown.
        /// </summary>
        bool UnSelected();
    }
}
