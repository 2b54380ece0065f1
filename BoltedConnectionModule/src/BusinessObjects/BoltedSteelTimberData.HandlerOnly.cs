/*
 * A serializable steel-timber connection data type whose connection-type change handler only
 * forwards to the base handler and adds no behaviour of its own.
 */
using System;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using System.ComponentModel;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable]
    public class BoltedSteelTimberData : SteelTimberData
    {
        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.ConnectionType_PropertyChanged(sender, e);
        }

    }
}
