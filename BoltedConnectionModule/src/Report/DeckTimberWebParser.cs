/*
 * Subclasses CommonConnectionWebParser without adding behaviour of its own: the constructor and
 * condition preparation both hand straight through to the base class.
 */
using BaseConnectionModule;
using BaseConnectionModule.ReportEngine;

namespace BoltedConnectionModule.Report
{
    public class DeckTimberWebParser : CommonConnectionWebParser
    {
        public DeckTimberWebParser(BaseConnectionModule.BusinessObjects.ConnectionData connectionData, System.IO.Stream reportStream, string applicationTempFolder)
            : base(connectionData, reportStream, applicationTempFolder)
        {
        }

        protected override void PrepareConditions()
        {
            // Calling the base keeps the shared conditions in place; dropping this call would lose
            // them.
            base.PrepareConditions();
        }
    }
}
