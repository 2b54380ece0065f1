/*
 * Models a truss connection as a list of angled timber-timber sub-connections and exposes the
 * first three as element data. It serializes that list after the base fields and subscribes to
 * each sub-connection's change events before the base attaches its own. Recalculation is passed on
 * to every sub-connection. A moment change on sub-connection 0 recalculates forces only while
 * WasNotified is set; a moment change on any other sub-connection recalculates at once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using AngledTimberTimberConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects;

namespace TrussConnectionModule.BusinessObjects
{
    [Serializable]
    public class TrussTTData : ConnectionData
    {
        /// <summary>
        /// Element1Data and Element2Data index directly, so ConnectionModules needs at least two
        /// entries or they throw ArgumentOutOfRangeException.
        /// </summary>
        public AngledData Element1Data
        {
            get { return ConnectionModules[0]; }
        }
        public AngledData Element2Data
        {
            get { return ConnectionModules[1]; }
        }
        /// <summary>
        /// Returns null rather than throwing when only two sub-connections exist.
        /// </summary>
        public AngledData Element3Data
        {
            get { return ConnectionModules.Count > 2 ? ConnectionModules[2] : null; }
        }

        public List<AngledTimberTimberData> ConnectionModules { get; set; }
        

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The list is written under its fully qualified name as key, so that key must match
            // whatever reads it back.
            BIMCommonUtils.Utils.Serialize(info, context, "TrussConnectionModule.BusinessObjects.TrussTTData.ConnectionModules", ConnectionModules);
        }

        private void UpdateConnectionModules()
        {
            var iTrussConnection = this.ParentConnection as ITrussConnection;
            if (iTrussConnection != null)
            {
                iTrussConnection.SetConnectionType();
            }
            Initialize();
        }

        protected virtual void SetConnectionType()
        {
        }

        public override void AttachEvents()
        {
            foreach (var data in ConnectionModules)
            {
                data.OnConnectionElementPropertyChanged += data_OnConnectionElementPropertyChanged;
                data.OnForcesElementPropertyChanged += data_OnForcesElementPropertyChanged;
            }
            base.AttachEvents();
        }

        /// <summary>
        /// Recalculates only the sub-connections and does not call the base Recalculate.
        /// </summary>
        public override void Recalculate()
        {
            foreach (var data in ConnectionModules)
            {
                data.Recalculate();
            }
        }

        /// <summary>
        /// Example: sub-connection 1 raising "M" recalculates forces without checking WasNotified.
        /// Any other property from a nonzero identifier is ignored. From sub-connection 0, only "M"
        /// acts, and only while WasNotified is true.
        /// </summary>
        protected virtual void data_OnForcesElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e, int ConnectionIdentifier)
        {
            var propertytName = e.PropertyName;

            if ((ConnectionIdentifier != 0) && (propertytName == "M"))
            {
                calculations.CalculateForces(this);
                return;

            }
            if (ConnectionIdentifier != 0)
            {
                return;
            }

            if (!WasNotified)
            {
                return;
            }

            switch (propertytName)
            {
                case "M":
                    // Clearing the flag makes any "M" notification from sub-connection 0 raised
                    // during CalculateForces return early at the flag check.
                    WasNotified = false;
                    calculations.CalculateForces(this);

                    // If CalculateForces throws, this line is skipped and the flag stays false.
                    WasNotified = true;
                    break;
            }
        }

        /// <summary>
        /// Does nothing here; derived classes can override it to react to connection property
        /// changes.
        /// </summary>
        protected virtual void data_OnConnectionElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e, int ConnectionIdentifier)
        {
        }

        protected override void ConnectionData_OnCalculationsChanged()
        {
            base.ConnectionData_OnCalculationsChanged();
        }
    }
}
