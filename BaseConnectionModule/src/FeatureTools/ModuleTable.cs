/*
 * Mirrors ModuleCell with its own public integer list, created empty at construction; the false
 * attribute argument sets _behaviourInfo to 1.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Runtime.CompilerServices; 
using DALite;
using ExCommon;

namespace FeatureTools
{
	[TableDescription(false)]
	public class ModuleTable
	{
		public List<int> _propTable;

		[MethodImpl(MethodImplOptions.NoInlining)] 
		public ModuleTable()
		{
            _propTable = new List<int>();
		}
	}
}
