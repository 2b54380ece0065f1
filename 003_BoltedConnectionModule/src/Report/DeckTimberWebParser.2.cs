using BaseConnectionModule;
using BaseConnectionModule.ReportEngine;

namespace BoltedConnectionModule.Report
{
    /// <summary>
    /// Report parser for deck-to-timber joints; any condition handling comes from
    /// CommonConnectionWebParser.
    /// </summary>
    public class DeckTimberWebParser : CommonConnectionWebParser
    {
        protected override void PrepareConditions()
        {
            base.PrepareConditions();
        }
    }
}
