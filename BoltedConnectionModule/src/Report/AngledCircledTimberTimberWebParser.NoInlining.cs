/*
 * A web report parser that adds no behaviour: its condition setup runs only the shared
 * CommonConnectionWebParser logic.
 */
using BaseConnectionModule.ReportEngine;
using System.Runtime.CompilerServices;

namespace BoltedConnectionModule.Report
{
    public class AngledCircledTimberTimberWebParser : CommonConnectionWebParser
    {
        /// <summary>
        /// Prepare conditions
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PrepareConditions()
        {
            base.PrepareConditions();
        }
    }
}
