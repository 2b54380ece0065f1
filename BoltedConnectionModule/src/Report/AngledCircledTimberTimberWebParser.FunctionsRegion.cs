/*
 * Web-report parser for this connection type. Its PrepareConditions only calls the
 * CommonConnectionWebParser implementation and adds nothing.
 */
using BaseConnectionModule.ReportEngine;

namespace BoltedConnectionModule.Report
{
    public class AngledCircledTimberTimberWebParser: CommonConnectionWebParser
    {
        #region Ovveride functions

        protected override void PrepareConditions()
        {
            base.PrepareConditions();
        }

        #endregion
    }
}
