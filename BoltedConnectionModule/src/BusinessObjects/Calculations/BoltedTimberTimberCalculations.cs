/*
 * Bolt-specific timber-to-timber calculations that reuse the inherited TimberTimberCalculations
 * pipeline. Characteristic capacity and bolt length are handed to a new BoltedCalculations
 * instance. The bolt length is stored on the connection's ConnectorType. Calculate adds nothing to
 * the base run.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using System;

namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    public class BoltedTimberTimberCalculations : TimberTimberCalculations
    {
        /// <summary>
        /// A new BoltedCalculations is made on every call, and nothing is returned, so whatever it
        /// produces must be written into data or t1element.
        /// </summary>
        protected override void CalculateNosnoscCharakterystyczna(ConnectionData data, Element t1element)
        {
            BoltedCalculations calculator = new BoltedCalculations();
            calculator.CalculateNosnoscCharakterystyczna(data, t1element);
        }

        public override void CalculateConnectorsLength(ConnectionData connectionData)
        {
            // The as-cast yields null for any other ConnectionData subtype, and then the method
            // does nothing and leaves Lbmin and Lb as they were.
            BoltedTimberTimberData boltedTimberTimberData = connectionData as BoltedTimberTimberData;
            if (boltedTimberTimberData != null)
            {
                BoltedCalculations calculator = new BoltedCalculations();
                ConnectorType type = boltedTimberTimberData.ConnectionType;
                // Only the first two elements are read, so Elements must hold at least two entries
                // or the indexer throws.
                type.Lbmin = calculator.CalculateBoltsLength(boltedTimberTimberData.Elements[0], boltedTimberTimberData.Elements[1], type.D);
                // The chosen length is reset to the new minimum, so any length set earlier is
                // overwritten.
                type.Lb = type.Lbmin;
            }
        }

        public BoltedTimberTimberCalculations()
        {
        }

        public override void Calculate(ConnectionData data)
        {
            base.Calculate(data);
        }

        /// <summary>
        /// For example, temperatura 20 gives 1.35 + 0.3 = 1.65 when mostly is true, and 0.9 + 0.3 =
        /// 1.2 when it is false.
        /// </summary>
        double kmodTemperatura(double temperatura, bool mostly)
        {
            if (mostly)
                return 1.35 + 0.015 * temperatura;
            else
                return 0.9 + 0.015 * temperatura;
        }

        /// <summary>
        /// For example, wilgotnosc 20 and wspolczynnik 1 give 0.082 * 0.8 = 0.0656.
        /// </summary>
        double kmodWilgotnosc(double wilgotnosc, double wspolczynnik)
        {
            return 0.082 * (1 - 0.01 * wilgotnosc) * wspolczynnik;
        }

        /// <summary>
        /// alfa is in radians because Math.Sin and Math.Cos take radians; alfa 0 returns N and alfa
        /// π/2 returns N / r.
        /// </summary>
        double RotSinusSquared(double r, double N, double alfa)
        {
            return N / (r * Math.Pow(Math.Sin(alfa), 2) + (Math.Pow(Math.Cos(alfa), 2)));
        }

        /// <summary>
        /// When r is 0, the double division returns infinity, or NaN if O * n is also 0.
        /// </summary>
        double ScaledRatio(double O, double n, double r)
        {
            return O * n / r;
        }
    }
}
