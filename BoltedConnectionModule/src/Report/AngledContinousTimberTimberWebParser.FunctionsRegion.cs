/*
 * Web-report parser for this connection type that inherits all parsing from
 * CommonConnectionWebParser. PrepareConditions only delegates to the base, adding no conditions.
 */
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.Report
{
    public class AngledContinousTimberTimberWebParser: CommonConnectionWebParser
    {
        #region Ovveride functions

        protected override void PrepareConditions()
        {
            base.PrepareConditions();
        }

        #endregion
    }
}
