/*
 * Collects ComponentDefinition entries under a shape name and logo. Because it derives from
 * ObservableCollection, each Add or removal raises collection-change notifications. Path mirrors
 * ShapeGroupName, and the expanded flag is fixed in the constructor.
 */
using System.Windows.Media;
using System.Collections.ObjectModel;

namespace WoodConnections.BusinessObjects
{
    public class ComponentShape : ObservableCollection<ComponentDefinition>
    {
        #region Fields

        private string shapeGroupName;

        private ImageSource logo;

        private bool expanded;

        #endregion Fields


        #region Properties
        public string ShapeGroupName
        {
            get { return this.shapeGroupName; }
            set { this.shapeGroupName = value; }
        }

        public ImageSource Logo
        {
            get { return this.logo; }
            set { this.logo = value; }
        }

        /// <summary>
        /// No entries are added here; the collection starts empty and callers fill it with Add.
        /// </summary>
        public ComponentShape(string groupName, System.Windows.Media.ImageSource logo, bool expanded)
        {
            this.shapeGroupName = groupName;
            this.logo = logo;
            this.expanded = expanded;
        }

        public string Path
        {
            get { return this.shapeGroupName; }
        }

        public bool Expanded
        {
            get { return expanded; }
        }
        #endregion Properties
    }
}
