/*
 * Web-report parser whose PrepareConditions override just calls the base version, so report
 * behaviour comes entirely from CommonConnectionWebParser.
 */
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.Report
{
    public class AngledTimberTimberWebParser: CommonConnectionWebParser
    {
        #region Ovveride functions

        protected override void PrepareConditions()
        {
            base.PrepareConditions();
        }

        #endregion
    }
}
