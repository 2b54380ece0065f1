/*
 * Subclasses CommonConnectionWebParser, and its PrepareConditions override only calls the base
 * version, so it behaves like the common parser.
 */
using BaseConnectionModule;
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
