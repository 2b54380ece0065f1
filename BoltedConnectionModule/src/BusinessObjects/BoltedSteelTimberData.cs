/*
 * Specializes steel-timber connection data for bolted connectors. InitializeCommonEvents assigns
 * the bolted connector type, general settings and steel result object, then runs the base
 * initialization. Unlike the deck variant, it sets no ConnectionResults, and its connector-type
 * handler only forwards to the base.
 */
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Results;
using BoltedConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.BusinessObjects.Results;
using System;
using System.ComponentModel;


namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable]
    public class BoltedSteelTimberData : SteelTimberData
    {
        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Adds nothing beyond the base handler, so no connector lengths are recalculated for
            // this connection type.
            base.ConnectionType_PropertyChanged(sender, e);
        }

        #region Konstruktory
        public BoltedSteelTimberData(SteelTimberConnection parentConnection) : base(parentConnection)
        {
        }

        public BoltedSteelTimberData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
        #endregion

        #region Metody

        public override void InitializeCommonEvents()
        {
            // These are assigned before base.InitializeCommonEvents, so the base call runs with
            // these bolted instances already set.
            ConnectionType = new BoltedConnectorType();
            ConnectionGeneral = new BoltedConnectorGeneral();
            Results = new BoltedSteelGeneralResults();
            base.InitializeCommonEvents();
        }
        #endregion
    }
}
