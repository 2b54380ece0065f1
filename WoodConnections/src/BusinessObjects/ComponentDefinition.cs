/*
 * Wraps a BaseConnection as one selectable catalog entry, taking its display name and logo from
 * the connection and keeping two flags fixed at construction: whether the entry is available and
 * whether it is the default. The constructor hands the availability flag to the connection's
 * SetImage before any property is read.
 */
using System.Windows.Media;
using BaseConnectionModule;

namespace WoodConnections.BusinessObjects
{
    public class ComponentDefinition
    {

        #region Fields
        private BaseConnection connection;

        private bool isAvailable;

        private bool isDefault;
        #endregion Fields


        #region Properties

        public BaseConnection Connection
        {
            get { return this.connection; }
            set { this.connection = value; }
        }

        public string Name
        {
            // Name and Logo read through the connection on every call, so if the Connection setter
            // stores null, both throw a NullReferenceException.
            get { return connection.ConnectionMenuName; }
        }

        public ImageSource Logo
        {
            get { return this.connection.ConnectionLogo; }
        }

        public bool IsAvailable
        {
            get { return this.isAvailable; }
        }

        public bool IsDefault
        {
            get { return this.isDefault; }
        }
        #endregion Properties


        #region Constructor
        /// <summary>
        /// Delegates with isDefault set to false, so only entries built with the three-argument
        /// form can be the default.
        /// </summary>
        public ComponentDefinition(BaseConnection connection, bool available)
            : this(connection, available, false)
        {
        }

        public ComponentDefinition(BaseConnection connection, bool available, bool isDefault)
        {
            this.connection = connection;
            this.isAvailable = available;
            this.isDefault = isDefault;
            // The connection is told the same availability flag that IsAvailable reports, keeping
            // the two in step; a null connection throws here.
            connection.SetImage(available);
        }
        #endregion Constructor
    }
}
