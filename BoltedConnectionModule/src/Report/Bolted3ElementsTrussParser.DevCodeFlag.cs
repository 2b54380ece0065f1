/*
 * Builds the list of report sections to drop for a three-element bolted truss connection, but only
 * while const_m.EnableDevCode is true. When the flag is false, neither override does anything, not
 * even the base preparation. PrepareConditions runs the base step first, then marks sections for
 * rows whose N1 or N2 equals 1. PrepareElementConditions passes bolted and truss result values to
 * AddVerificationRule. Both overrides feed the shared toRemoveSections list.
 */
using BaseConnectionModule.BusinessObjects.Results;
using TrussConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BaseConnectionModule.ReportEngine;
using TrussConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.BusinessObjects.Results;
using BIMCommonUtils;
using BIMCommonUtils.ReportingServices;

namespace BoltedConnectionModule.Report
{
    public class Bolted3ElementsTrussParser : CommonConnectionWebParser
    {
        protected override void PrepareConditions()
        {
            if (const_m.EnableDevCode == true)
            {
                base.PrepareConditions();

                ConnectorGeneralProxy general = _connectionData.ConnectionGeneral as ConnectorGeneralProxy;

                // A general object that is not a ConnectorGeneralProxy makes the as-cast return
                // null, so no sections are added.
                if (general != null)
                {
                    for (int i = 0; i < general.GeneralCollection.Count; i++)
                    {
                        if (ValueConversionUtils.ComplexEq(1, general.GeneralCollection[i].N1.Value) == true)
                        {
                            // The id joins "1", the one-based row and a suffix: index 0 gives
                            // "11.1" and index 11 gives "112.1".
                            toRemoveSections.Add("1" + (i + 1) + ".1");
                        }
                        if (ValueConversionUtils.ComplexEq(1, general.GeneralCollection[i].N2.Value) == true)
                        {
                            toRemoveSections.Add("1" + (i + 1) + ".2");
                        }
                    }
                }
            }
        }

        protected override void PrepareElementConditions()
        {
            if (const_m.EnableDevCode == true)
            {
                // Conditions
                BoltedCommonResultsProxy results = 
                    (_connectionData.Results as GeneralResults).Common as BoltedCommonResultsProxy;

                // Remove sections
                if (results != null)
                {
                    // Reads indexes 0 and 1 of resultsCollection for elements "1" and "2", so the
                    // collection needs at least two entries.
                    base.AddVerificationRule(toRemoveSections, results.resultsCollection[0].ObciazeniePodKatemDoWlokien, "1", "BeamInAngle");
                    base.AddVerificationRule(toRemoveSections, results.resultsCollection[1].ObciazeniePodKatemDoWlokien, "2", "BeamOutAngle");

                    base.AddVerificationRule(toRemoveSections, results.resultsCollection[0].ObciazenieWzdlozWlokien, "1", "BeamIn");
                    base.AddVerificationRule(toRemoveSections, results.resultsCollection[1].ObciazenieWzdlozWlokien, "2", "BeamOut");
                }

                BoltedThreeElementTrussResultsProxy trussResults = 
                    (_connectionData.Results as GeneralResults).Element1 as BoltedThreeElementTrussResultsProxy;

                if (trussResults != null)
                {
                    // Each truss element's stretch capacity result is registered under its number,
                    // 1 to 3, with the extra "Stretch" argument.
                    base.AddVerificationRule(toRemoveSections, trussResults.Element1Results.stretchCapacityResult.Result, "1", "TrussIn", "Stretch");
                    base.AddVerificationRule(toRemoveSections, trussResults.Element2Results.stretchCapacityResult.Result, "2", "TrussSteel", "Stretch");
                    base.AddVerificationRule(toRemoveSections, trussResults.Element3Results.stretchCapacityResult.Result, "3", "TrussOut", "Stretch");
                }
            }
        }
    }
}
