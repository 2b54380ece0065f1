/*
 * Defines a CommonConnectionWebParser subclass whose PrepareConditions override defers entirely to
 * the base implementation.
 */
using BIM.Base.References;
using BIM.Structures.Connections.TimberConnections;
using BIM.Structures.Elements;
using BIM.Structures.Elements.Timber;
using BIM.Structures.Materials;
using BIM.Operational.Structures.Connections;
using BM.Base;
using BM.Structures.Connections;
using BaseConnectionModule.ReportEngine;

namespace BoltedConnectionModule.Report
{
    public class TimberTimberWebParser : CommonConnectionWebParser
    {
        protected override void PrepareConditions()
        {
            // Only the base method runs, so conditions come out exactly as the base class prepares
            // them.
            base.PrepareConditions();
        }
    }
}
