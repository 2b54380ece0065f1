/*
 * Holds the data of a bolted timber-timber connection and reacts to its change events. A typed
 * accessor exposes the results, and another exposes the elements as timber elements. Most
 * overrides only forward to TimberTimberData. Two do real work. One copies the master geometry
 * into every other geometry tab, swapping spacing pairs and scaling them by the sine of the
 * element angle. The other recomputes spacings and counts when the axis count or hole setting
 * changes, then resets geometry defaults.
 */
namespace BoltedConnectionModule.BusinessObjects
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Connectors;
    using BaseConnectionModule.BusinessObjects.Elements;
    using BaseConnectionModule.BusinessObjects.Results;
    using BoltedConnectionModule.BusinessObjects.Calculations;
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
    /// Contains the data of a timber-timber bolted connection.
    /// </summary>
    [Serializable]
    public class BoltedTimberTimberData : TimberTimberData
    {
        public TimberTimberResults TimberConnectionResults
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This is a hard cast, so it throws InvalidCastException if ConnectionResults
                // holds any other results type; a null reference passes through as null.
                return (TimberTimberResults)this.ConnectionResults;
            }
        }

        #region METHODS

        #region PUBLIC

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimberElement GetTimberElement(int index)
        {
            // The as-cast returns null when the element at this index exists but is not a
            // TimberElement, rather than throwing.
            return this.Elements[index] as TimberElement;
        }

        #endregion PUBLIC

        #region PROTECTED

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SynchronizeMasterGeometry(ConnectorGeometry cgSender, string propertyName)
        {
            base.SynchronizeMasterGeometry(cgSender, propertyName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SynchronizeGeometryWithOtherGeometryTabs(ConnectorGeometry sender, string propertyName)
        {
            ConnectorGeometry master;

            // First throws if no geometry is flagged MasterComponent; if several are flagged, only
            // the first one found is used as the source.
            master = this.ConnectionGeometry.Where(cg => cg.MasterComponent).First();

            foreach(ConnectorGeometry geometry in this.ConnectionGeometry)
            {
                // The master is skipped so it is never overwritten by values derived from itself.
                if(geometry == master)
                {
                    continue;
                }

                // Each pair is swapped and scaled, with Math.Sin taking the angle in radians. For
                // example, an angle of π/6 gives a sine of 0.5, so a master A2 of 40 becomes an A1
                // of 80 here, and a master A1 of 60 becomes an A2 of 30 on the next line.
                geometry.A1.Value = master.A2.Value / Math.Sin((this.GeneralElementInformation.ElementAngle));
                geometry.A2.Value = master.A1.Value * Math.Sin((this.GeneralElementInformation.ElementAngle));
                geometry.A3.Value = master.A4.Value / Math.Sin((this.GeneralElementInformation.ElementAngle));
                geometry.A4.Value = master.A3.Value * Math.Sin((this.GeneralElementInformation.ElementAngle));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.element_PropertyChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            BoltedTimberTimberCalculations calc = null;

            // The pre- and post-event actions bracket the whole handler, including the base call,
            // under the same property name and angle-validation tag.
            this.PreEventAction(e.PropertyName, EventMethodName.ValidateAngles, PropertiesManager.ConnectionCommon_GeneralElementInformation_Name);
            base.GeneralElementInformation_PropertyChanged(sender, e);

            // For the two cases below, calculations must be a BoltedTimberTimberCalculations.
            // Otherwise calc is null and SetDefaultValueN throws.
            calc = this.calculations as BoltedTimberTimberCalculations;

            switch (e.PropertyName)
            {
                // Both cases run the same sequence: A first, then N, then the default N, and
                // finally the geometry defaults.
                case PropertiesManager.MaxNumberOfAxis:
                    this.calculations.CalculateA(this);
                    this.calculations.CalculateN(this);
                    calc.SetDefaultValueN(this);
                    // The defaults are taken from the first two geometry entries, so
                    // ConnectionGeometry must hold at least two.
                    this.ConnectionGeometry.SetDefaults(this.ConnectionGeometry[0], this.ConnectionGeometry[1]);
                    break;

                case PropertiesManager.HolesStringValue:
                    this.calculations.CalculateA(this);
                    this.calculations.CalculateN(this);
                    calc.SetDefaultValueN(this);
                    this.ConnectionGeometry.SetDefaults(this.ConnectionGeometry[0], this.ConnectionGeometry[1]);
                    break;
            }

            this.PostEventAction(e.PropertyName, EventMethodName.ValidateAngles, PropertiesManager.ConnectionCommon_GeneralElementInformation_Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.ConnectionType_PropertyChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        #endregion PROTECTED
        #endregion METHODS
    }
}
