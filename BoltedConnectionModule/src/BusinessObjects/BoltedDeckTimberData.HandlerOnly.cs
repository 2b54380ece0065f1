/*
 * Extends the deck-timber connection data so that a property change on its connection type first
 * runs the base DeckTimberData handling and then, for one property name, recalculates the
 * connectors' length through the shared calculations object cast to BaseCalculations. The whole
 * handler is bracketed by PreEventAction and PostEventAction, both given the event's property name
 * and EventMethodName.Add.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using System;
using System.ComponentModel;
using System.Windows;
using System.Runtime.CompilerServices;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable]
    public class BoltedDeckTimberData : DeckTimberData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PreEventAction(e.PropertyName, EventMethodName.Add, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1286));
            base.ConnectionType_PropertyChanged(sender, e);
            try
            {
                string propertyName = e.PropertyName;
                // Only this one name triggers the length recalculation; a null name skips it.
                if (propertyName != null && propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1330))
                {
                    ((BaseCalculations)calculations).CalculateConnectorsLength(this);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the recalculation is shown in a message box and not rethrown,
                // so PostEventAction still runs afterwards.
                MessageBox.Show(ex.ToString());
            }
            PostEventAction(e.PropertyName, EventMethodName.Add, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1342));
        }
    }
}
