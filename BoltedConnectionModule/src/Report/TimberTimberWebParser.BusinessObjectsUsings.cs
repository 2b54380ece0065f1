/*
 * Report parser for timber-timber web connections. PrepareConditions only calls the base, so all
 * condition setup comes from CommonConnectionWebParser.
 */
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Calculations;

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
