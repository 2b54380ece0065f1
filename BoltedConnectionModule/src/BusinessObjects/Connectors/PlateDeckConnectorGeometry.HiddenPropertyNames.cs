/*
 * Plate deck connector geometry that adds two Range values, A32 and A42, to ConnectorGeometry.
 * Each setter stores the value and then raises NotifyPropertyChanged with a name fetched by
 * number, so listeners hear of every assignment, even one repeating the current value.
 */
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects.Connectors;
using System;
using System.Runtime.CompilerServices;

namespace BoltedConnectionModule.BusinessObjects.Connectors
{
    public class PlateDeckConnectorGeometry : ConnectorGeometry
    {
        private Range a32;

        private Range a42;

        public Range A32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return a32;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                a32 = value;
                // Raised after the field is set, so a handler reading A32 gets the new value.
                NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1484));
            }
        }

        public Range A42
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return a42;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Same store-then-notify order as A32, with its own name number.
                a42 = value;
                NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1494));
            }
        }
    }
}
