/*
 * Extends Item with a settable observable collection of Document objects, so a project can carry
 * its documents to a bound view.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using BIM.PlatformAccessLayer;
using BIM.PlatformAccessLayer.NorvaRoPlatform;

namespace Platform.Model
{
    public class Project : Item
    {
        public ObservableCollection<Document> Documents { get; set; }

        public Project()
            : base()
        {
        }

        private void GetUserComplete(object sender, GetUserProjectsCompletedEventArgs args)
        {
        }
    }
}
