/*
 * Bolted timber-timber calculation variant that inherits all behaviour unchanged.
 */
namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    public class BoltedTimberTimberCalculationsECx: BoltedTimberTimberCalculations
    {
        public BoltedTimberTimberCalculationsECx():base()
        {
        }
    }
}
