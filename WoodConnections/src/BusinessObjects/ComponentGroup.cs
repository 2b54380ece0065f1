/*
 * Holds a named group of ComponentShape entries, with a logo and an initial expanded state. The
 * constructor starts the shape list empty, and callers fill it through GroupShapes. Path returns
 * the same value as GroupName, and the expanded flag has no setter.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace WoodConnections.BusinessObjects
{
    public class ComponentGroup
    {
        #region Fields
	
        private List<ComponentShape> groupShapes;
	
        private string groupName;

        private ImageSource logo;

        private bool expanded;
        #endregion Fields


        #region Properties

        public List<ComponentShape> GroupShapes
        {
            get { return this.groupShapes; }
            set { this.groupShapes = value; }
        }

        public string GroupName
        {
            get { return this.groupName; }
            set { this.groupName = value; }
        }

        public ImageSource Logo
        {
            get { return this.logo; }
            set { this.logo = value; }
        }

        /// <summary>
        /// The expanded flag is stored once here; neither Expanded nor any other member changes it
        /// afterwards.
        /// </summary>
        public ComponentGroup(string groupName,  System.Windows.Media.ImageSource logo, bool expanded)
        {
            // The list starts empty rather than null, so callers can Add to GroupShapes straight
            // away, as ComponentCatalog does.
            this.groupShapes = new List<ComponentShape>();
            this.groupName = groupName;
            this.logo = logo;
            this.expanded = expanded;
        }

        public string Path
        {
            get { return this.groupName; }
        }

        public bool Expanded
        {
            get { return expanded; }
        }
        #endregion Properties


    }
}
