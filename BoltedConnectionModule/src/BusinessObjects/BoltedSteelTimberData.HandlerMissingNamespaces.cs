/*
 * Declares the data for a bolted steel-timber connection as a serializable subclass of
 * SteelTimberData. Its only member is an override of the connection-type change handler, and that
 * override passes straight through to the base. All state and behaviour therefore come from
 * SteelTimberData.
 */
namespace BoltedConnectionModule.BusinessObjects
{
    using System;
    using System.ComponentModel;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Connectors;
    using BaseConnectionModule.BusinessObjects.Elements;
    using BaseConnectionModule.BusinessObjects.Results;
    using TimberTimberConnectionModule.BusinessObjects.Calculations;
    using CommonModule;
    using BaseConnectionModule.BusinessObjects.Hole;
    using BaseConnectionModule.BusinessObjects.Export;
    using System.Runtime.CompilerServices;
    using VeltetecModelArtifacts;
    using BaseConnectionModule.BusinessObjects.SideConnectors;
    using TrussConnectionModule.BusinessObjects.Results;
    using GlulamConnectionModule.BusinessObjects.Results;
    using TimberTimberConnectionModule.BusinessObjects.Results;
    using BaseConnectionModule.BusinessObjects.Annotations;

    /// <summary>
    /// This a class that contains the necessary info, in regards to the bolted steel-timber connection.
    /// </summary>
    [Serializable]
    public class BoltedSteelTimberData : SteelTimberData
    {
        #region METHODS

        /// <summary>
        /// NoInlining stops the JIT from inlining this override, so it stays a separate call frame
        /// even though its body is a single forwarding call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Sender and event arguments go to the base handler unchanged, so a connection-type
            // change is handled exactly as SteelTimberData handles it.
            base.ConnectionType_PropertyChanged(sender, e);
        }

        #endregion METHODS
    }
}
