/*
 * Specializes the angled continuous timber-timber calculation for bolted connections.
 * Characteristic capacity, bolt length and the splitting check are each delegated to a new
 * BoltedCalculations instance. The Vz force for two index keys is chosen here, and all other keys
 * go to the base class.
 */
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using System;
using System.Linq;

namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    public class BoldedAngledContinuousTTCalculations : AngledContinuousCalculations
    {
        protected override void CalculateNosnoscCharakterystyczna(ConnectionData data, Element t1element)
        {
            var calc = new BoltedCalculations();
            calc.CalculateNosnoscCharakterystyczna(data, t1element);
        }

        public override void CalculateConnectorsLength(ConnectionData connectionData)
        {
            var bulownik = connectionData as BoltedAngledTimberTimberData;
            // Data of any other type returns without changing any lengths.
            if (bulownik == null)
                return;
            var calc = new BoltedCalculations();
            bulownik.ConnectionType.Lbmin = calc.CalculateBoltsLength(
                bulownik.Elements[0], bulownik.Elements[1], bulownik.ConnectionType.D);
            // The chosen bolt length Lb starts out equal to the computed minimum.
            bulownik.ConnectionType.Lb = bulownik.ConnectionType.Lbmin;
        }

        public override double GetAppropriateVzForce(ConnectionData data, string index)
        {
            double[] results;
            switch (index)
            {
                // Takes the larger Vz of NVForces entries 1 and 2, so 3 and 5 gives 5; entry 0 is
                // not considered.
                case TranslationKeys.key191:
                    results = new double[2];
                    var forcez = System.Convert.ToDouble(data.Forces.NVForces[1].VzForce);
                    results[0] = forcez;
                    forcez = System.Convert.ToDouble(data.Forces.NVForces[2].VzForce);
                    results[1] = forcez;
                    return results.Max();
                case TranslationKeys.key138:
                    return data.Forces.VzForce;
                default:
                    return base.GetAppropriateVzForce(data, index);
            }
        }

        public override void CalculateEl2Results(ConnectionData data)
        {
            // Base results are filled first, then the crack shear FvEd is set from key190's force
            // before the splitting check runs on the second element.
            base.CalculateEl2Results(data);
            data.Results.Element2.crackCapacityResult.FvEd = GetAppropriateVzForce(data, TranslationKeys.key190);
            var calc = new BoltedCalculations();
            calc.CalculateNosnoscNaPekanie(data, data.Elements[1]);
        }
    }
}
