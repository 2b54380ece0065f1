/*
 * Specializes the angled calculations for a continuous second element by overriding how that
 * element's design axial force is picked from the connection's stored forces.
 */
using System.Linq;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Forces;


namespace AngledTimberTimberConnectionModule.BusinessObjects.Calculations
{
    public class AngledContinuousCalculations : AngledCalculations
    {

        public override void CalculateForces(ConnectionData data)
        {
        }

        protected override double GetSecondElementNForces(ConnectionData data)
        {
            double[] secondChordSectionNForces;

            {
                secondChordSectionNForces = new[]
                {
                    data.Forces.NVForces[1].NForce,
                    data.Forces.NVForces[2].NForce
                };
            }
            // Max compares signed values, so forces -5 and 3 give 3, not the larger magnitude; the
            // two-entry array never leaves Max an empty sequence.
            return secondChordSectionNForces.Max();
        }

    }
}
