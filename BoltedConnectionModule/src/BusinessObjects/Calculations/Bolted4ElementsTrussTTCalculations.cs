/*
 * Overrides the TrussCalculations steps for this bolted truss layout, none of which call the base
 * implementation. CalculateForces, CalculateA, SetDefaultValueA and CalculateN do nothing to the
 * ConnectionData. SetDefaultValueN is the only step that changes values.
 */
using TrussConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using System.Runtime.CompilerServices;

namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    public class Bolted4ElementsTrussTTCalculations : TrussCalculations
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
            // N1 and N2 each take their own MaxValue as the default. For example, maxima of 6 and
            // 3 give N1 = 6 and N2 = 3, with no check made between the two.
            data.ConnectionGeneral.N1.Value = data.ConnectionGeneral.N1.MaxValue;
            data.ConnectionGeneral.N2.Value = data.ConnectionGeneral.N2.MaxValue;
        }
        
    }
}
