/*
 * Subclasses the common connection web parser and changes nothing, since its condition preparation
 * only calls the base version.
 */
using BaseConnectionModule.ReportEngine;

namespace BoltedConnectionModule.Report
{
    public class TimberTimberWebParser : CommonConnectionWebParser
    {
        protected override void PrepareConditions()
        {
            base.PrepareConditions();
        }
    }
}
