/*
 * Specializes deck-timber connection data for bolted connectors. InitializeCommonEvents installs
 * the bolted connector type, general settings and both result objects, then runs the base
 * initialization. The connector-type change handler runs the base handler, then recalculates
 * connector lengths when one specific property changes. Any exception from that recalculation is
 * shown in a message box rather than propagated.
 */
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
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
    public class BoltedDeckTimberData : DeckTimberData
    {
        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // PreEventAction and PostEventAction get the same property name, method tag and
            // message, so they bracket both the base handler and the recalculation.
            PreEventAction(e.PropertyName, EventMethodName.ConnectionType_PropertyChanged, "Zmenili_ste_typ_konektoru__prepocitali_sa_dlzky_skrutiek_podla_vysky_dosky");
            base.ConnectionType_PropertyChanged(sender, e);
            try
            {
                if (e.PropertyName != null)
                {
                    // Only the property name returned by the lookup with 1330 triggers the length
                    // recalculation; any other name just passes through after the base handler.
                    if (e.PropertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1330))
                    {
                        calculations.CalculateConnectorsLength(this);
                    }
                }
            }
            catch (Exception e1)
            {
                // The exception is reported and swallowed here, so PostEventAction below still
                // runs after a failed recalculation.
                ShowError(e1);
            }
            PostEventAction(e.PropertyName, EventMethodName.ConnectionType_PropertyChanged, "Zmenili_ste_typ_konektoru__prepocitali_sa_dlzky_skrutiek_podla_vysky_dosky");
        }

        /// <summary>
        /// The message box in a method of its own, so the handler above needs no WPF until it shows one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ShowError(Exception e1)
        {
            System.Windows.MessageBox.Show(e1.ToString());
        }

        #region Konstruktory
        public BoltedDeckTimberData(BaseConnection parentConnection) : base(parentConnection)
        {

        }

        public BoltedDeckTimberData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
        #endregion

        #region Metody

        public override void InitializeCommonEvents()
        {
            // These bolted instances are assigned before base.InitializeCommonEvents, so the base
            // call runs with them already in place.
            ConnectionType = new BoltedConnectorType();
            ConnectionGeneral = new BoltedConnectorGeneral();
            ConnectionResults = new ObsoleteResults();
            Results = new BoltedGeneralResults();
            base.InitializeCommonEvents();
        }
        #endregion
    }
}
