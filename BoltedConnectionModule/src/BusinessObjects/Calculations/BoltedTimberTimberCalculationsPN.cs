/*
 * Second bolted timber-timber variant, also adding no behaviour.
 */
namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    public class BoltedTimberTimberCalculationsPN : BoltedTimberTimberCalculations
    {
        public BoltedTimberTimberCalculationsPN()
        {
        }
    }
}
