/*
 * Holds a truss connection's data as a list of angled timber-to-timber sub-connections and exposes
 * the first three as element properties. It subscribes to each sub-connection's events and reruns
 * the force calculation for the whole truss when certain force properties change. Recalculation is
 * passed on to each sub-connection, and the list is serialized along with the base data.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;

namespace TrussConnectionModule.BusinessObjects
{
    using AngledTimberTimberConnectionModule;
    using AngledTimberTimberConnectionModule.BusinessObjects;
    using AngledTimberTimberConnectionModule.Resources;
    using BaseConnectionModule;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Calculations;
    using BaseConnectionModule.BusinessObjects.DesignAnalysis;
    using BaseConnectionModule.BusinessObjects.Model;
    using BaseConnectionModule.Resources;
    using BaseConnectionModule.Resources.Helpers;
    using BIMCommonUtils;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    [Serializable]
    public class TrussTTData : ConnectionData
    {
        /// <summary>
        /// Guards against re-entry: while CalculateForces runs after an m_Z change from identifier
        /// 0, further m_Z notifications from that source are ignored.
        /// </summary>
        private bool _canCalculateForces = true;

        public AngledData Element1Data
        {
            get
            {
                // Index 0 must exist: an empty list makes the List indexer throw, and a null list
                // fails before indexing.
                return ConnectionModules[0];
            }
        }

        public AngledData Element2Data
        {
            get
            {
                return ConnectionModules[1];
            }
        }

        public AngledData Element3Data
        {
            get
            {
                // A third element is optional, so with only two modules this returns null instead
                // of throwing.
                if (ConnectionModules.Count > 2)
                    return ConnectionModules[2];
                return null;
            }
        }

        public List<AngledTimberTimberData> ConnectionModules { get; set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The base data is written first, and then the module list under the key
            // "ConnectionModules", which is the key a reader of this data has to use.
            BIMCommonUtils.Utils.Serialize(info, context, "ConnectionModules", ConnectionModules);
        }

        private void HandleParentConnectionChanged()
        {
            // A parent that is a truss connection first gets to set its connection type; any other
            // parent only leads to Initialize.
            ITrussConnection trussConnection = ParentConnection as ITrussConnection;
            if (trussConnection != null)
            {
                trussConnection.SetConnectionType();
            }
            Initialize();
        }

        public override void AttachEvents()
        {
            foreach (ConnectionData element in this.ConnectionModules)
            {
                // Both handlers are added to every module before the base subscriptions, and they
                // receive an identifier that tells the sources apart.
                element.OnConnectionElementPropertyChanged += new ConnectionElementPropertyChanged(data_OnConnectionElementPropertyChanged);
                element.OnForcesElementPropertyChanged += new ForcesElementPropertyChanged(data_OnForcesElementPropertyChanged);
            }
            base.AttachEvents();
        }

        public override void Recalculate()
        {
            // Recalculates every module in list order; base.Recalculate is not called here.
            foreach (ConnectionData item in this.ConnectionModules)
            {
                item.Recalculate();
            }
        }

        protected virtual void data_OnForcesElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier)
        {
            string propertyName = e.PropertyName;
            if (propertyName == null)
                return;
            // An m_Fabc change recalculates the truss forces only when its identifier is not 0;
            // the same change from identifier 0 does nothing.
            if (propertyName == "m_Fabc")
            {
                if (ConnectionIdentifier != 0)
                    calculations.CalculateForces(this);
                return;
            }
            // An m_Z change from identifier 0 recalculates the forces once. The flag is cleared
            // during the call so that m_Z changes raised by CalculateForces itself do not start
            // nested recalculations.
            if (propertyName == "m_Z" && ConnectionIdentifier == 0 && _canCalculateForces)
            {
                _canCalculateForces = false;
                calculations.CalculateForces(this);
                _canCalculateForces = true;
            }
        }

        /// <summary>
        /// Connection property changes from modules are subscribed to but lead to no action here;
        /// the method is virtual so derived classes can react.
        /// </summary>
        protected virtual void data_OnConnectionElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier)
        {
        }

        protected override void ConnectionData_OnCalculationsChanged()
        {
            base.ConnectionData_OnCalculationsChanged();
        }
    }
}
