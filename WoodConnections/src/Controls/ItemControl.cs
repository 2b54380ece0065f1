namespace WoodConnections.Controls
{
    /// <summary>
    /// Header of a connection in the tree of the older dashboard: the tile of the connection
    /// (ComponentDefinition of the tree item), dimmed when the connection is not available.
    /// </summary>
    public class ItemControl : Dashboard.ConnectionItemControl
    {
        public ItemControl(bool isAvailable)
        {
            Opacity = isAvailable ? 1.0 : 0.5;
        }
    }
}
