/*
 * Marks report sections for removal for a connection whose first element is steel, by overriding
 * two hooks of the common web parser. Each override runs its base version first, then adds
 * ReportStrings keys to the inherited toRemoveSections collection. PrepareElementConditions
 * registers verification rules from the first element's steel results. PrepareConditions picks
 * among alternative sections using the element's IsKorozja flag, the connection's TSwitched flag,
 * the L values of the first two elements, the first element's B measured against the connector
 * diameter, the bending class and the brittle failure mode.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.ReportEngine;

namespace BoltedConnectionModule.Report
{
    public class SteelTimberWebParser : CommonConnectionWebParser
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PrepareElementConditions()
        {
            // The base hook runs before anything here, so entries it places in toRemoveSections
            // are already present when the rules below are added.
            base.PrepareElementConditions();

            SteelElementResults elemResult = ((GeneralResults)_connectionData.Results).Element1 as SteelElementResults;
            // When Element1 is not SteelElementResults, no verification rules are added here and
            // only the base behaviour applies.
            if (elemResult == null)
                return;

            // Each call passes the shared toRemoveSections collection, one result value and report
            // string keys to the base AddVerificationRule; this first call also passes a list of
            // three more keys.
            base.AddVerificationRule(
                toRemoveSections,
                elemResult.stretchForcesCapacityResult.Result,
                ReportStrings.Get(12272),
                ReportStrings.Get(12292),
                new List<string>() { ReportStrings.Get(12314), ReportStrings.Get(12334), ReportStrings.Get(12352) });
            base.AddVerificationRule(
                toRemoveSections,
                elemResult.steelShearCapacityResult.RVcRd1,
                ReportStrings.Get(12370),
                ReportStrings.Get(12390));
            base.AddVerificationRule(
                toRemoveSections,
                elemResult.steelShearCapacityResult.RVcRd1,
                ReportStrings.Get(12412),
                ReportStrings.Get(12434));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PrepareConditions()
        {
            base.PrepareConditions();

            SteelElement steelElement = _connectionData.Elements[0] as SteelElement;
            // Only one branch runs, so the key added depends on which way IsKorozja is set.
            if (steelElement.IsKorozja)
            {
                if (!toRemoveSections.Contains(ReportStrings.Get(12492)))
                    toRemoveSections.Add(ReportStrings.Get(12512));
            }
            else if (!toRemoveSections.Contains(ReportStrings.Get(12456)))
            {
                toRemoveSections.Add(ReportStrings.Get(12474));
            }

            // As with IsKorozja, the TSwitched flag selects which of two keys is considered for
            // removal.
            if (((ConnectorGeneral)_connectionData.ConnectionGeneral).TSwitched)
            {
                if (!toRemoveSections.Contains(ReportStrings.Get(12572)))
                    toRemoveSections.Add(ReportStrings.Get(12592));
            }
            else if (!toRemoveSections.Contains(ReportStrings.Get(12532)))
            {
                toRemoveSections.Add(ReportStrings.Get(12552));
            }

            Element first = _connectionData.Elements[0];
            // These flags cover only the L pairs (1,1), (1,2) and (2,1) for elements 0 and 1; for
            // any other pair, such as (2,2), all conditions below fail and every layout-specific
            // key is added.
            bool oneOne = first.L == 1 && _connectionData.Elements[1].L == 1;
            bool oneTwo = first.L == 1 && _connectionData.Elements[1].L == 2;
            bool twoOne = first.L == 2 && _connectionData.Elements[1].L == 1;

            // The three tests for the (1,1) layout split B into B ≤ 0.5D, 0.5D < B < D and B ≥ D,
            // so at most one of these sections survives. For example, with D = 16 and B = 10, only
            // the middle test holds, and the first and third keys are added.
            if (!(oneOne && first.B <= 0.5 * ConnectorDiameter))
            {
                if (!toRemoveSections.Contains(ReportStrings.Get(12612)))
                    toRemoveSections.Add(ReportStrings.Get(12630));
            }

            if (!(oneOne && first.B < ConnectorDiameter && first.B > 0.5 * ConnectorDiameter))
            {
                if (!toRemoveSections.Contains(ReportStrings.Get(12648)))
                    toRemoveSections.Add(ReportStrings.Get(12666));
            }

            if (!(oneOne && first.B >= ConnectorDiameter))
            {
                if (!toRemoveSections.Contains(ReportStrings.Get(12684)))
                    toRemoveSections.Add(ReportStrings.Get(12702));
            }

            if (!oneTwo)
            {
                if (!toRemoveSections.Contains(ReportStrings.Get(12720)))
                    toRemoveSections.Add(ReportStrings.Get(12740));
            }

            // These three tests repeat the same B bands for the (2,1) layout.
            if (!(twoOne && first.B <= 0.5 * ConnectorDiameter))
                toRemoveSections.Add(ReportStrings.Get(12760));

            if (!(twoOne && first.B < ConnectorDiameter && first.B > 0.5 * ConnectorDiameter))
            {
                if (!toRemoveSections.Contains(ReportStrings.Get(12780)))
                    toRemoveSections.Add(ReportStrings.Get(12800));
            }

            if (!(twoOne && first.B >= ConnectorDiameter))
            {
                if (!toRemoveSections.Contains(ReportStrings.Get(12820)))
                    toRemoveSections.Add(ReportStrings.Get(12840));
            }

            SteelElementResults elemResult = ((GeneralResults)_connectionData.Results).Element1 as SteelElementResults;
            if (elemResult != null)
            {
                // When steel results exist, exactly one of these two keys is added: the first for
                // bending class below 3, the second for class 3 and above.
                if (elemResult.bendingCapacityResult.BendingClass < 3)
                    toRemoveSections.Add(ReportStrings.Get(12860));
                else
                    toRemoveSections.Add(ReportStrings.Get(12880));
            }

            CommonResults.BrittleFailureEnum failure = ((GeneralResults)_connectionData.Results).Common.BrittleFailure;

            // This group of brittle failure modes selects one of two keys; every other mode,
            // including ones not listed, takes the else branch.
            if (failure == CommonResults.BrittleFailureEnum.Wedge_TimberBearingStrength
                || failure == CommonResults.BrittleFailureEnum.Wedge_TimberTensionalStrength
                || failure == CommonResults.BrittleFailureEnum.X_TimberCompressionOutsidePerpendicularToGrain
                || failure == CommonResults.BrittleFailureEnum.Wedge_TimberCompressionOutsidePerpendicularToGrain
                || failure == CommonResults.BrittleFailureEnum.WedgeAndBolt_YieldingAndTimberShear
                || failure == CommonResults.BrittleFailureEnum.TensionalBendingJointWidthTooSmall)
                toRemoveSections.Add(ReportStrings.Get(12900));
            else
                toRemoveSections.Add(ReportStrings.Get(12932));

            // Each test below adds its key unless the failure mode is one of the modes named in
            // that test, so each of these sections stays only for its own failure mode.
            if (failure != CommonResults.BrittleFailureEnum.X_TimberBearingStrength)
                toRemoveSections.Add(ReportStrings.Get(12964));

            if (failure != CommonResults.BrittleFailureEnum.X_TimberTensionalStrength)
                toRemoveSections.Add(ReportStrings.Get(12986));

            if (failure != CommonResults.BrittleFailureEnum.X_TimberTensionBrittleFracture
                && failure != CommonResults.BrittleFailureEnum.Wedge_TimberTensionBrittleFracture)
                toRemoveSections.Add(ReportStrings.Get(13008));

            if (failure != CommonResults.BrittleFailureEnum.X_TimberShearParallelToGrain
                && failure != CommonResults.BrittleFailureEnum.Wedge_TimberShearParallelToGrain)
                toRemoveSections.Add(ReportStrings.Get(13032));
        }

        /// <summary>
        /// Reads D from the connection type on every access, so it always reflects the current
        /// connection data.
        /// </summary>
        private double ConnectorDiameter
        {
            get { return ((ConnectorType)_connectionData.ConnectionType).D; }
        }
    }
}
