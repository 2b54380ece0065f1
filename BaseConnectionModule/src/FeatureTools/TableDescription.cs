/*
 * Defines an attribute, allowed at most once on a class, that stores its boolean argument as a
 * number.
 */
using System;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices; 

namespace FeatureTools
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class TableDescription : System.Attribute
    {
        public int _behaviourInfo;
		
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public TableDescription (bool Behaviour)
        {
            // True gives 2 and false gives 1.
            _behaviourInfo = Behaviour ? 2 : 1;
        }
    }
}
