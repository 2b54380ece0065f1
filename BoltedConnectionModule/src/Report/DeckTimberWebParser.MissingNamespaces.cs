/*
 * Declares a web parser subclass of CommonConnectionWebParser whose PrepareConditions override
 * only calls the base version, so its condition setup matches the base parser's.
 */
using BaseConnectionModule;
using BaseConnectionModule.ReportEngine;
using BaseGeometry;
using BIM.Base.References;
using BIM.Operational.Structures.Connections;
using BIM.Structures.Connections.TimberConnections;
using BIM.Structures.Elements;
using BIM.Structures.Elements.Timber;
using BIM.Structures.Materials;
using BM.Base;
using BM.Structures.Connections;

namespace BoltedConnectionModule.Report

{
    public class DeckTimberWebParser : CommonConnectionWebParser
    {
        protected override void PrepareConditions()
        {
            // Only the base setup runs here, unchanged.
            base.PrepareConditions();
        }
    }
}
