namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    /// <summary>
    ///     A class containing specific calculations for bolted deck timber connection.
    /// </summary>
    public class BoltedDeckTimberCalculations :
        BaseConnectionModule.BusinessObjects.Calculations.DeckTimberCalculations
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="BoltedDeckTimberCalculations" /> class.
        /// </summary>
        public BoltedDeckTimberCalculations()
        {
        }

        /// <summary>
        ///     Calculates the characteristic load-carrying capacity of the given element.
        /// </summary>
        /// <param name="data">The general connection data.</param>
        /// <param name="t1element">The considered element.</param>
        protected override void CalculateNosnoscCharakterystyczna(
            BaseConnectionModule.BusinessObjects.ConnectionData data,
            BaseConnectionModule.BusinessObjects.Elements.Element t1element)
        {
            // The capacity calculation is handed to a fresh BoltedCalculations instance, so no
            // state is kept between calls on this class.
            var calc = new BoltedCalculations();
            calc.CalculateNosnoscCharakterystyczna(data, t1element);
        }

        /// <summary>
        ///     Calculates the length of the connector.
        /// </summary>
        /// <param name="connectionData">General connection data.</param>
        public override void CalculateConnectorsLength(
            BaseConnectionModule.BusinessObjects.ConnectionData connectionData)
        {
            // The data is cast with "as"; any data that is not BoltedDeckTimberData is left
            // unchanged and no length is set.
            var data = connectionData as BoltedDeckTimberData;

            if (data != null)
            {
                var connector = data.ConnectionType;
                var calc = new BoltedCalculations();
                // Elements[0] and Elements[1] are taken as the two joined elements, so the list
                // must hold at least two of them.
                var length = calc.CalculateBoltsLength(data.Elements[0], data.Elements[1], connector.D);
                // The minimum and the actual bolt length both get the same computed value.
                data.ConnectionType.Lbmin = length;
                data.ConnectionType.Lb = length;
            }
        }
    }
}
