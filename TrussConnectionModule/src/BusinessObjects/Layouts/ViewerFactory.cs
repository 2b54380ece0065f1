using System.Windows.Controls;

namespace TrussConnectionModule.BusinessObjects.Layouts
{
    /// <summary>
    /// Viewer of the truss node shown by the element layout; a blank view here, the bolted truss
    /// layouts put their own drawing in its place.
    /// </summary>
    internal static class ViewerFactory
    {
        internal static UserControl TrussTTConnectionViewer
        {
            get { return new UserControl(); }
        }
    }
}
