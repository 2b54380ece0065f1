/*
 * Holds the data of a timber truss joint as a list of angled timber-timber sub-connections, where
 * the first two entries are the main elements and an optional third is an extra vertical diagonal.
 * The list is written to and read from serialization under one key. When the parent connection
 * changes, SetTypes lets a truss parent set its connection type and then re-initializes this data.
 * AttachEvents subscribes to each sub-module's element and force change events. Force changes then
 * drive the shared calculations object, and Recalculate passes the recalculation on to every
 * sub-module.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.BusinessObjects;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects.Calculations;
using BIMCommonUtils;
using TrussConnectionModule.Enums;

namespace TrussConnectionModule.BusinessObjects
{
    [Serializable]
    public class TrussTTData : ConnectionData
    {
        /// <summary>
        /// Elementy połączenia
        /// </summary>
        public AngledData Element1Data
        {
            get
            {
                // Assumes at least one module exists; with an empty list, indexing throws
                // ArgumentOutOfRangeException.
                return this.ConnectionModules[0];
            }
        }

        public AngledData Element2Data
        {
            get
            {
                
                // Assumes at least two modules; with fewer, indexing throws
                // ArgumentOutOfRangeException.
                return this.ConnectionModules[1];
            }
        }

        /// <summary>
        /// Element 3, z przodu, dodatkowa pionowa krzyżulka
        /// </summary>
        public AngledData Element3Data
        {
            get
            {
                // The third element is optional: with exactly two modules this returns null
                // instead of throwing.
                if(this.ConnectionModules.Count > 2)
                    return this.ConnectionModules[2];
                return null;
            }
        }

        private List<AngledTimberTimberData> _ConnectionModules = new List<AngledTimberTimberData>();
        public List<AngledTimberTimberData> ConnectionModules
        {
            get { return _ConnectionModules; }
            set { _ConnectionModules = value; }
        }

        /// <summary>
        /// Guards the Forces branch of the force handler; it is false while CalculateForces runs
        /// for that branch.
        /// </summary>
        private bool _canRecalculateForces;

        public TrussTTData(BaseConnection parentConnection)
            : base(parentConnection)
        {
            // SetTypes runs each time the parent connection changes, not once at construction.
            OnParentConnectionChanged += SetTypes;
        }

        public TrussTTData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the list under the same "ConnectionData" key that GetObjectData writes, so the
            // two must stay in step.
            ConnectionModules = (List<AngledTimberTimberData>)info.GetValue("ConnectionData", typeof(List<AngledTimberTimberData>));
            // This constructor does not chain to the other one, so the subscription has to be
            // repeated here.
            OnParentConnectionChanged += SetTypes;
        }

        /// <summary>
        /// Serializacja
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            BIMCommonUtils.Utils.Serialize(info, context, "ConnectionData", this.ConnectionModules);
        }

        /// <summary>
        /// Ustawia typ projektowanego połączenia
        /// </summary>
        private void SetTypes()
        {
            //Ustawienie typu kolizji do połączenia
            ITrussConnection TC = null;
            // A parent that does not implement ITrussConnection skips the type step but still
            // reaches Initialize.
            if (this.ParentConnection != null)
                TC = ParentConnection as ITrussConnection;

            if (TC != null)
            {
               // The parent's type is set before Initialize runs, so initialization can use it.
               TC.SetConnectionType();
            }
            this.Initialize();
        }
        /// <summary>
        /// Ustawia typ projektowanego połączenia
        /// </summary>
        protected virtual void SetConnectionType()
        {
        }
        /// <summary>
        /// Podpina zdarzenia elementów połączenia
        /// </summary>
        public override void AttachEvents()
        {
            foreach (ConnectionData data in this.ConnectionModules)
            {
                // Each handler is added once per module in the list at the moment of the call;
                // modules added later are not subscribed.
                data.OnConnectionElementPropertyChanged += new BaseConnectionModule.BusinessObjects.ConnectionData.ConnectionElementPropertyChanged(data_OnConnectionElementPropertyChanged);
                data.OnForcesElementPropertyChanged += new BaseConnectionModule.BusinessObjects.ConnectionData.ForcesElementPropertyChanged(data_OnForcesElementPropertyChanged);
            }
            base.AttachEvents();
        }
        /// <summary>
        /// Przelicza dane połączenia
        /// </summary>
        public override void Recalculate()
        {
            // Only the sub-modules are recalculated here; base.Recalculate is not called.
            foreach (ConnectionData data in this.ConnectionModules)
            {
                data.Recalculate();
            }
        }
        /// <summary>
        /// Metoda, która zostaje wywołana przy zmianie jakiegokolwiek obciąża dla elementu połączenia
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void data_OnForcesElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier)
        {
            string propertyName = e.PropertyName;
            if (propertyName == ForcesProperties.N_Forces)
            {
                // An N_Forces change triggers a force calculation only when it comes from a module
                // other than identifier 0.
                if (ConnectionIdentifier != 0)
                    this.calculations.CalculateForces(this);
            }
            else if (propertyName == ForcesProperties.Forces)
            {
                // A Forces change is acted on only for identifier 0, and only while the flag is
                // set.
                if (ConnectionIdentifier == 0 && _canRecalculateForces)
                {
                    // Clearing the flag first means a Forces notification raised during
                    // CalculateForces does not start a nested calculation.
                    _canRecalculateForces = false;
                    this.calculations.CalculateForces(this);
                    _canRecalculateForces = true;
                }
            }
        }

        /// <summary>
        /// Metoda, która zostaje wywołana przy zmianie jakiegokolwiek parametru dla elementu połączenia
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void data_OnConnectionElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier)
        {

        }
        /// <summary>
        /// Zdarzenie zmiany połączenia
        /// </summary>
        protected override void ConnectionData_OnCalculationsChanged()
        {
            base.ConnectionData_OnCalculationsChanged();
        }
    }
}
