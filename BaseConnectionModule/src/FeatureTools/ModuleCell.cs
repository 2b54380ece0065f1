/*
 * Holds one public integer list, created empty at construction; the true attribute argument sets
 * its _behaviourInfo to 2.
 */
using System.Collections.Generic; 
using System.Timers;
using System.Runtime.CompilerServices; 

namespace FeatureTools
{
    [TableDescription(true)]
    public class ModuleCell
    {
        public List<int> _propCell;
		
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public ModuleCell()
        {
            _propCell = new List<int>();
        }
    }
}
