/*
 * Builds a steel-to-timber web connection report by marking which named report sections are to be
 * dropped, depending on the steel element, the connection geometry and the computed results. Both
 * overrides call their base versions first and then add section names to the toRemoveSections list
 * inherited from BaseParser, so the base rules and these rules share one list.
 * PrepareElementConditions works from the steel results of the first element through
 * AddVerificationRule. PrepareConditions chooses sections from the elements' L and B values, the
 * connector diameter D, the web bending class and the brittle-failure mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BIMCommonUtils.ReportingServices;
using BaseConnectionModule.ReportEngine;

namespace BoltedConnectionModule.Report
{
    /// <summary>
    /// Report parser for a connection whose first element is steel and whose connector is a
    /// ConnectorType with a diameter D.
    /// </summary>
    public class SteelTimberWebParser: CommonConnectionWebParser
    {
        /// <summary>
        /// Adds verification rules for tension and shear capacity after the base element rules have
        /// run.
        /// </summary>
        protected override void PrepareElementConditions()
        {
            base.PrepareElementConditions();

            SteelElementResults res = _connectionData.Results.Element1 as SteelElementResults;

            // When the first element's results are not steel results, no steel rules are added and
            // only the base rules apply.
            if (res == null)
            {
                return;
            }

            // The tension rule takes the tension capacity result, and its extra list names three
            // web-height and additional-screw sections tied to the tension check.
            AddVerificationRule(((BaseParser)this).toRemoveSections,
                                res.stretchForcesCapacityResult.Result,
                                "Tension capacity",
                                "Tension",
                                new List<string>(new string[] { "Horiz. & tension capacity in case of additional screws (web)",
                                                                "Min. web height to withstand horizontal screw force (max. capacity/open sections)",
                                                                "Min. web height to withstand tension screw force (max. capacity/open sections)"}));

            // Each shear rule pairs a shear capacity value with a report key and a radius label.
            AddVerificationRule(((BaseParser)this).toRemoveSections,
                                res.steelShearCapacityResult.RVcRd1,
                                "VC,RD_1",
                                "Radius 1");

            AddVerificationRule(((BaseParser)this).toRemoveSections,
                                res.steelShearCapacityResult.RVcRd1,
                                "VC,RD_2",
                                "Radius 2");
        }

        /// <summary>
        /// Adds section names to the removal list from element and result conditions, after the
        /// base conditions are in place.
        /// </summary>
        protected override void PrepareConditions()
        {
            base.PrepareConditions();

            SteelElement steel = _connectionData.Elements[0] as SteelElement;

            // Of "Thk Chk - End" and "Max. flange thickness", one is removed, chosen by the steel
            // element's IsKorozja flag.
            if (!steel.IsKorozja)
            {
                // The Contains check keeps a name from being added to the list a second time.
                if (!((BaseParser)this).toRemoveSections.Contains("Thk Chk - End"))
                {
                    ((BaseParser)this).toRemoveSections.Add("Thk Chk - End");
                }
            }
            else
            {
                if (!((BaseParser)this).toRemoveSections.Contains("Max. flange thickness"))
                {
                    ((BaseParser)this).toRemoveSections.Add("Max. flange thickness");
                }
            }

            // The TSwitched flag chooses which of the two Poddajnost sections is removed.
            if (!_connectionData.ConnectionGeneral.TSwitched)
            {
                if (!((BaseParser)this).toRemoveSections.Contains("Poddajnost"))
                {
                    ((BaseParser)this).toRemoveSections.Add("Poddajnost");
                }
            }
            else
            {
                if (!((BaseParser)this).toRemoveSections.Contains("PoddajnostCch"))
                {
                    ((BaseParser)this).toRemoveSections.Add("PoddajnostCch");
                }
            }

            // For L values 1 and 1, three sections match three ranges of B against the connector
            // diameter: B <= 0.5D, 0.5D < B < D, and B >= D. Only the section for the range that
            // holds is kept. With D = 20 and B = 8, B <= 10 holds, so the horizontal-force section
            // stays and the other two are removed. With any other L pair, all three are removed.
            if (!(_connectionData.Elements[0].L == 1
                  && _connectionData.Elements[1].L == 1
                  && _connectionData.Elements[0].B <= 0.5 * (_connectionData.ConnectionType as ConnectorType).D))
            {
                if (!((BaseParser)this).toRemoveSections.Contains("Min. Web Height to Withstand Horizontal Force"))
                {
                    ((BaseParser)this).toRemoveSections.Add("Min. Web Height to Withstand Horizontal Force");
                }
            }

            if (!(_connectionData.Elements[0].L == 1
                  && _connectionData.Elements[1].L == 1
                  && _connectionData.Elements[0].B < (_connectionData.ConnectionType as ConnectorType).D
                  && _connectionData.Elements[0].B > 0.5 * (_connectionData.ConnectionType as ConnectorType).D))
            {
                if (!((BaseParser)this).toRemoveSections.Contains("Min. bolt distance from edge of plate"))
                {
                    ((BaseParser)this).toRemoveSections.Add("Min. bolt distance from edge of plate");
                }
            }

            if (!(_connectionData.Elements[0].L == 1
                  && _connectionData.Elements[1].L == 1
                  && _connectionData.Elements[0].B >= (_connectionData.ConnectionType as ConnectorType).D))
            {
                if (!((BaseParser)this).toRemoveSections.Contains("Bolt D"))
                {
                    ((BaseParser)this).toRemoveSections.Add("Bolt D");
                }
            }

            // The overlap section is kept only when the first element has L 1 and the second has L
            // 2.
            if (!(_connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 2))
            {
                if (!((BaseParser)this).toRemoveSections.Contains("Max. overlap of connector"))
                {
                    ((BaseParser)this).toRemoveSections.Add("Max. overlap of connector");
                }
            }

            // This starts the same three-range split of B against D for L values 2 and 1, covering
            // the stretch-force, horizontal stretch screw and Stupen:CchS sections. With D = 20
            // and B = 15, only 10 < B < 20 holds, so only the screw-distance section stays.
            if (!(_connectionData.Elements[0].L == 2
                  && _connectionData.Elements[1].L == 1
                  && _connectionData.Elements[0].B <= 0.5 * (_connectionData.ConnectionType as ConnectorType).D))
            {
                ((BaseParser)this).toRemoveSections.Add("Min. Web Height to Withstand Stretch Force");
            }

            if (!(_connectionData.Elements[0].L == 2
                  && _connectionData.Elements[1].L == 1
                  && _connectionData.Elements[0].B < (_connectionData.ConnectionType as ConnectorType).D
                  && _connectionData.Elements[0].B > 0.5 * (_connectionData.ConnectionType as ConnectorType).D))
            {
                if (!((BaseParser)this).toRemoveSections.Contains("Distance of horiz stretch screw from heigh of column web"))
                {
                    ((BaseParser)this).toRemoveSections.Add("Distance of horiz stretch screw from heigh of column web");
                }
            }

            if (!(_connectionData.Elements[0].L == 2
                  && _connectionData.Elements[1].L == 1
                  && _connectionData.Elements[0].B >= (_connectionData.ConnectionType as ConnectorType).D))
            {
                if (!((BaseParser)this).toRemoveSections.Contains("Stupen:CchS"))
                {
                    ((BaseParser)this).toRemoveSections.Add("Stupen:CchS");
                }
            }

            // When the steel results are missing, the two web-slenderness sections are both left
            // alone.
            SteelElementResults res = _connectionData.Results.Element1 as SteelElementResults;

            if (res != null)
            {
                // A bending class below 3 removes "Too slim web", and any other class removes
                // "CCh:WEBC", so exactly one of the two is dropped.
                if (res.bendingCapacityResult.BendingClass < 3)
                {
                    ((BaseParser)this).toRemoveSections.Add("Too slim web");
                }
                else
                {
                    ((BaseParser)this).toRemoveSections.Add("CCh:WEBC");
                }
            }

            // The brittle-failure mode chooses several sections. Each one below is kept only for
            // the listed modes and removed for every other mode.
            CommonResults.BrittleFailureEnum brittleFailure = _connectionData.Results.Common.BrittleFailure;

            // The six block shear, plug shear and net tension modes, plain and reinforced, remove
            // "BF:NV". Every other mode removes "BF:YS".
            if (brittleFailure == CommonResults.BrittleFailureEnum.BlockShear
                || brittleFailure == CommonResults.BrittleFailureEnum.PlugShear
                || brittleFailure == CommonResults.BrittleFailureEnum.BlockShearReinforced
                || brittleFailure == CommonResults.BrittleFailureEnum.NetTension
                || brittleFailure == CommonResults.BrittleFailureEnum.PlugShearReinforced
                || brittleFailure == CommonResults.BrittleFailureEnum.NetTensionReinforced)
            {
                ((BaseParser)this).toRemoveSections.Add("BF:NV");
            }
            else
            {
                ((BaseParser)this).toRemoveSections.Add("BF:YS");
            }

            // "Brittle failure" is kept only when the mode is None.
            if (brittleFailure != CommonResults.BrittleFailureEnum.None)
            {
                ((BaseParser)this).toRemoveSections.Add("Brittle failure");
            }

            // The formula section is kept only when the mode is NotRelevant.
            if (brittleFailure != CommonResults.BrittleFailureEnum.NotRelevant)
            {
                ((BaseParser)this).toRemoveSections.Add("FUpuv/sqrt(gamma_M2*eta)");
            }

            // The horizontal column capacity section is kept only for the reinforced splitting and
            // row shear modes.
            if (brittleFailure != CommonResults.BrittleFailureEnum.SplittingReinforced
                && brittleFailure != CommonResults.BrittleFailureEnum.RowShearReinforced)
            {
                ((BaseParser)this).toRemoveSections.Add("The horizontal column capacity");
            }

            // The bending moment capacity section is kept only for the unreinforced Splitting and
            // RowShear modes, which mirrors the reinforced pair above.
            if (brittleFailure != CommonResults.BrittleFailureEnum.Splitting
                && brittleFailure != CommonResults.BrittleFailureEnum.RowShear)
            {
                ((BaseParser)this).toRemoveSections.Add("Moment Capacity - Bending");
            }
        }
    }
}
