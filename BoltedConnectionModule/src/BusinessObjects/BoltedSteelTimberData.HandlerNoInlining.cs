/*
 * Bolted steel-timber connection data whose connection-type change handler only forwards to the
 * SteelTimberData base handler, adding nothing; the NoInlining attribute stops the JIT from
 * inlining the override.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable]
    public class BoltedSteelTimberData : SteelTimberData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.ConnectionType_PropertyChanged(sender, e);
        }
    }
}
