/*
 * Web report parser for this connection type; its condition setup only calls the base
 * implementation.
 */
using BaseConnectionModule.ReportEngine;

namespace BoltedConnectionModule.Report
{
    public class AngledCircledTimberTimberWebParser : CommonConnectionWebParser
    {
        #region Overriden Methods

        protected override void PrepareConditions()
        {
            base.PrepareConditions();
        }
        #endregion
    }
}
