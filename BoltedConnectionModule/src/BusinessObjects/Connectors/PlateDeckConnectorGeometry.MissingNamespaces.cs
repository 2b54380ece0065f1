/*
 * Connector geometry that adds two Range values, A32 and A42, to ConnectorGeometry and raises a
 * property-change notification whenever either one is assigned.
 */
using System;

using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Connectors.TimberTimber;
using BaseConnectionModule.BusinessObjects.ExtendedElements;

namespace BoltedConnectionModule.BusinessObjects.Connectors
{
    public class PlateDeckConnectorGeometry : ConnectorGeometry
    {
        #region fields

        private BaseConnectionModule.BusinessObjects.Connectors.Range _a32; //a3 корень
        private BaseConnectionModule.BusinessObjects.Connectors.Range _a42;//a4 корень

        #endregion

        public BaseConnectionModule.BusinessObjects.Connectors.Range A32
        {
            get { return _a32; }
            set
            {
                _a32 = value;
                // The notification fires on every assignment, even when the value does not change.
                // The string must match the property name, or bindings will not refresh.
                NotifyPropertyChanged("A32");
            }
        }

        public BaseConnectionModule.BusinessObjects.Connectors.Range A42
        {
            get { return _a42; }
            set
            {
                _a42 = value;
                NotifyPropertyChanged("A42");
            }
        }
    }
}
