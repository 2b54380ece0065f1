/*
 * Empty result type holding no state, only a parameterless constructor.
 */
namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    public class ColectionResult
    {

		public ColectionResult()
        {
            
		}

	}


}
