/*
 * Overrides the TrussCalculations steps for a bolted connection without calling the base versions.
 * The force, A and N calculations and the A default therefore leave the ConnectionData unchanged,
 * and only the N default step writes to it.
 */
using TrussConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using System.Runtime.CompilerServices;

namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    public class Bolted3ElementsTrussTTCalculations : TrussCalculations
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CalculateForces(ConnectionData data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CalculateA(ConnectionData data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetDefaultValueA(ConnectionData data)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CalculateN(ConnectionData data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetDefaultValueN(ConnectionData data)
        {
            // Each of N1 and N2 defaults to the top of its own allowed range: a MaxValue of 4 sets
            // Value to 4. N2 is set from its own MaxValue, independently of N1.
            data.ConnectionGeneral.N1.Value = data.ConnectionGeneral.N1.MaxValue;
            data.ConnectionGeneral.N2.Value = data.ConnectionGeneral.N2.MaxValue;
        }
    }
}
