/*
 * Adapts the angled timber-to-timber calculations to bolted joints by handing characteristic
 * capacity, bolt length and crack capacity work to a new BoltedCalculations instance on each call.
 * The shear force used for a check is chosen by a string index compared against SRConsts lookups,
 * and unmatched indexes go to the base class. For element 2, the crack capacity and FvEd are set
 * before the base results run.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.BusinessObjects.Results;
using THOB = BaseConnectionModule.BusinessObjects.Connectors.ConnectorType;
using SRConsts = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK;

namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    public class BoldedAngledTTCalculations
            : AngledTimberTimberConnectionModule.BusinessObjects.Calculations.AngledCalculations        
    {
        #region Protected Methods

        protected  override void CalculateNosnoscCharakterystyczna(
            ConnectionData data,
            Element t1element)
        {
            BoltedCalculations calc = new BoltedCalculations();
            calc.CalculateNosnoscCharakterystyczna(data, t1element);
        }

        public override void CalculateConnectorsLength(ConnectionData connectionData)
        {
            // Data of any other type is left unchanged, so no bolt length is set.
            if (connectionData is BoltedAngledTimberTimberData)
            {
                BoltedAngledTimberTimberData data = (connectionData as BoltedAngledTimberTimberData);
                BoltedCalculations calc = new BoltedCalculations();
                data.ConnectionType.Lbmin = calc.CalculateBoltsLength(data.Elements[0], data.Elements[1], data.ConnectionType.D);
                // Lb starts equal to the minimum length, which comes from the first two elements
                // and diameter D.
                data.ConnectionType.Lb = data.ConnectionType.Lbmin;
            }
        }
        public override double GetAppropriateVzForce(ConnectionData data, string index)
        {
            // Lookup 150 selects the total VzForce and lookup 156 the second NVForces entry.
            if (index == SRConsts.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(150))
            {
                return data.Forces.VzForce; ;
            }
            else
            {
                if (index == SRConsts.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(156))
                {
                    // NVForces must hold at least two entries or this indexing throws.
                    return  data.Forces.NVForces[1].VzForce;
                }
            }
            return base.GetAppropriateVzForce(data, index);
        }
        
        public override void CalculateEl2Results(ConnectionData data)
        {
            BoltedCalculations calc = new BoltedCalculations();
            calc.CalculateNosnoscNaPekanie(data, data.Elements[1]);

            // Lookup 162 is resolved through this class's own override first, then the base.
            data.Results.Element2.crackCapacityResult.FvEd = GetAppropriateVzForce(data, SRConsts.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(162));
            
            base.CalculateEl2Results(data);
        }

        #endregion
    }
}
