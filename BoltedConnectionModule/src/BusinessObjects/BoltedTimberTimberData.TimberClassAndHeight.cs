namespace BoltedConnectionModule.BusinessObjects
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Windows.Media.Media3D;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Calculations;
    using BaseConnectionModule.BusinessObjects.Connectors;
    using BaseConnectionModule.BusinessObjects.Elements;
    using BoltedConnectionModule.BusinessObjects.Calculations;

    /// <summary>
    /// Represents the data input of Bolted connections.
    /// </summary>
    [Serializable]
    public class BoltedTimberTimberData : TimberTimberData
    {
        /// <summary>
        /// Gets the results of the timber-timber connection.
        /// </summary>
        /// <value>TimberTimberResults</value>
        public TimberTimberResults TimberConnectionResults => (TimberTimberResults)ConnectionResults;

        /// <summary>
        /// Gets the timber element identified by the specified 'index'.
        /// </summary>
        /// <param name="index">Identifying number of the element.</param>
        /// <returns>Timber element object.</returns>
        public new TimberElement GetTimberElement(int index)
        {
            // Returns null when the element at this index is not a TimberElement. An index outside
            // Elements throws.
            return Elements[index] as TimberElement;
        }

        /// <summary>
        /// Synchronizes the geometry of the specified connector geometry with all connector geometries on the same element.
        /// </summary>
        /// <param name="cgSender">connector geometry holding the new geometry values</param>
        protected override void SynchronizeMasterGeometry(ConnectorGeometry cgSender, string propertyName)
        {
            base.SynchronizeMasterGeometry(cgSender, propertyName);
        }

        protected override void SynchronizeGeometryWithOtherGeometryTabs(ConnectorGeometry sender, string propertyName)
        {
            // First throws InvalidOperationException when no connector geometry is marked as
            // master, so exactly one master tab is expected to exist before synchronizing.
            var geomv = ConnectionGeometry.OfType<ConnectorGeometry>().Where(a => a.MasterComponent == true).First();

            // The master is skipped by reference, so its values are only read here and never
            // overwritten by its own scaled copies.
            foreach (var item in (from element in ConnectionGeometry where element != geomv select element))
            {
                // The other tabs take the master's spacings crosswise, scaled by the sine of the
                // element angle in radians. With sin = 0.5, a master A2 of 40 gives A1 = 80, and a
                // master A1 of 60 gives A2 = 30.
                item.A1.Value = geomv.A2.Value / Math.Sin(this.GeneralElementInformation.ElementAngle);
                item.A2.Value = geomv.A1.Value * Math.Sin(this.GeneralElementInformation.ElementAngle);

                // A3 and A4 are swapped and scaled the same way as A1 and A2.
                item.A3.Value = geomv.A4.Value / Math.Sin(this.GeneralElementInformation.ElementAngle);
                item.A4.Value = geomv.A3.Value * Math.Sin(this.GeneralElementInformation.ElementAngle);
            }
        }

        /// <summary>
        /// Executed by event handler when any geometry element listed in InitializeCommonEvents is changed.
        /// </summary>
        /// <param name="sender">Instance of the object raising the PropertyChanged event.</param>
        /// <param name="e">The event data that is raised with the event.</param>
        protected override void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.element_PropertyChanged(sender, e);
        }

        /// <summary>
        /// Executed when properties of 'General element information' are changed.
        /// </summary>
        /// <param name="sender">Instance of the object raising the PropertyChanged event.</param>
        /// <param name="e">The event data that is raised with the event.</param>
        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The pre-action runs before the base handler and the recalculation, and the
            // post-action runs last, so the whole change is bracketed.
            base.PreEventAction(e.PropertyName, EventMethodName.GeneralElementInformation_PropertyChanged, MessageBoxStrings.Attention);

            base.GeneralElementInformation_PropertyChanged(sender, e);

            // calc is null when the calculations object is not BoltedTimberTimberCalculations, and
            // the SetDefaultValueN calls below would then throw.
            var calc = this.calculations as BoltedTimberTimberCalculations;

            switch (e.PropertyName)
            {
                case "TimberClass":
                    // Spacings are recalculated first, then N, then its default, because the later
                    // steps work on the results of the earlier ones.
                    this.calculations.CalculateA(this);
                    this.calculations.CalculateN(this);
                    calc.SetDefaultValueN(this);
                    // Defaults are set from the first two geometry entries, so at least two must
                    // exist.
                    this.ConnectionGeometry.SetDefaults(this.ConnectionGeometry[0], this.ConnectionGeometry[1]);
                    break;

                case "ElementHeight":
                    this.calculations.CalculateA(this);
                    this.calculations.CalculateN(this);
                    calc.SetDefaultValueN(this);
                    this.ConnectionGeometry.SetDefaults(this.ConnectionGeometry[0], this.ConnectionGeometry[1]);
                    break;
            }

            PostEventAction(e.PropertyName, EventMethodName.GeneralElementInformation_PropertyChanged, "Connection calculated");
        }

     ///<summary>
       /// Executed when properties of 'Connection Type' are changed.
       /// </summary>
       /// <param name="sender">Instance of the object raising the PropertyChanged event.</param>
       /// <param name="e">The event data that is raised with the event.</param>
       protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
       {
          base.ConnectionType_PropertyChanged(sender,e);
       }



        /// <summary>
        /// Implements GetObjectData() of the <a target="_blank" href = "https://docs.microsoft.com/en-us/dotnet/api/system.runtime.serialization.iserializable">ISerializable</a> interface.
        /// </summary>
        /// <param name="info"><inheritdoc cref="ISerializable.GetObjectData(SerializationInfo, StreamingContext)" path="/param[@name='info']"/></param>
        /// <param name="context"><inheritdoc cref="ISerializable.GetObjectData(SerializationInfo, StreamingContext)" path="/param[@name='context']"/></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
