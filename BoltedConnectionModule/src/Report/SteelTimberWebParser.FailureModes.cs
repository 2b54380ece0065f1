/*
 * Builds the list of report sections to drop for a steel-timber connection by adding section keys
 * to the inherited toRemoveSections list. PrepareElementConditions registers verification rules
 * from the first element's stretch-force and shear results. PrepareConditions drops sections that
 * don't match the first element's IsKorozja flag, the TSwitched setting, the L values of the first
 * two elements, Elements[0].B relative to ConnectionType.D, the bending class and the brittle
 * failure value. Each override first runs a MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL check that can
 * end it early, then calls the base implementation before adding its own keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseConnectionModule.BusinessObjects.Results;
using BIMCommonUtils.ReportingServices;
using BaseConnectionModule.Enums;

namespace BoltedConnectionModule.Report
{
    /// <summary>
    /// Report parser that narrows the shared connection report to the sections that apply to the
    /// current steel-timber case. It works only through the inherited _connectionData and
    /// toRemoveSections members.
    /// </summary>
    public class SteelTimberWebParser : BaseConnectionModule.ReportEngine.CommonConnectionWebParser
    {
        /// <summary>
        /// Adds verification rules for Element1 when Element1 is a SteelElementResults. Each rule
        /// is keyed by strings from FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI.
        /// </summary>
        protected override void PrepareElementConditions()
        {
            // When this check returns true, the method returns before the base call, so neither
            // the base rules nor the Element1 rules are added.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(564))
            {
                return;
            }
            base.PrepareElementConditions();

            // The as-cast leaves element null for any result type other than SteelElementResults,
            // and then no rules are added.
            SteelElementResults element = null;
            #region Element1
            element = _connectionData.Results.Element1 as SteelElementResults;

            if (element != null)
            {
                // Passes the stretch-force result together with two keys and a list of three
                // further keys, all taken from the string table.
                AddVerificationRule(toRemoveSections, element.stretchForcesCapacityResult.Result,
                    OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12272), OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12292),
                    new List<string> { OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12314), OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12334), OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12352) });

                // The next two rules are built from the same RVcRd1 value and differ only in their
                // key pairs.
                AddVerificationRule(toRemoveSections, element.steelShearCapacityResult.RVcRd1,
                    OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12370),
                    OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12390));

                AddVerificationRule(toRemoveSections, element.steelShearCapacityResult.RVcRd1,
                    OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12412),
                    OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12434));
            }
            #endregion
        }

        /// <summary>
        /// Marks sections for removal under a fixed pattern: each block adds a key unless its own
        /// case holds, so the section survives only when the current data matches that case.
        /// Preconditions: Elements must hold at least two entries, Elements[0] must be a
        /// SteelElement, and Results.Common must be a CommonResults. Otherwise the dereference or
        /// cast below throws.
        /// </summary>
        protected override void PrepareConditions()
        {
            // When this check returns true, the method returns before the base call and no
            // sections are marked by either layer.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(568))
            {
                return;
            }
            // The base runs first, so its entries are already in the list. The Contains checks
            // below keep those keys from being added a second time.
            base.PrepareConditions();

            // If Elements[0] is not a SteelElement, this as-cast yields null and the next line
            // throws a NullReferenceException.
            BaseConnectionModule.BusinessObjects.Elements.SteelElement element1 = _connectionData.Elements[0] as BaseConnectionModule.BusinessObjects.Elements.SteelElement;
            // Exactly one of the two IsKorozja branches adds a key, so the report keeps the
            // sections for one state and drops the other.
            if (element1.IsKorozja)
            {
                if (!this.toRemoveSections.Contains(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12492)))
                {
                    this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12512));
                }
            }
            else
            {
                if (!this.toRemoveSections.Contains(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12456)))
                {
                    this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12474));
                }
            }

            // Same either/or scheme as above, driven by the TSwitched flag.
            if (_connectionData.ConnectionGeneral.TSwitched)
            {
                if (!this.toRemoveSections.Contains(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12572)))
                {
                    this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12592));
                }
            }
            else
            {
                if (!this.toRemoveSections.Contains(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12532)))
                {
                    this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12552));
                }
            }

            if (!(_connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 1 && _connectionData.Elements[0].B <= 0.5 * _connectionData.ConnectionType.D))
            {
                if (!this.toRemoveSections.Contains(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12612)))
                {
                    this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12630));
                }
            }

            if (!(_connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 1 && _connectionData.Elements[0].B < _connectionData.ConnectionType.D && _connectionData.Elements[0].B > 0.5 * _connectionData.ConnectionType.D))
            {
                if (!this.toRemoveSections.Contains(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12648)))
                {
                    this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12666));
                }
            }

            if (!(_connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 1 && _connectionData.Elements[0].B >= _connectionData.ConnectionType.D))
            {
                if (!this.toRemoveSections.Contains(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12684)))
                {
                    this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12702));
                }
            }

            // The (1,2) pair has no B split, so its section is kept for any width.
            if (!(_connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 2))
            {
                if (!this.toRemoveSections.Contains(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12720)))
                {
                    this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12740));
                }
            }

            if (!(_connectionData.Elements[0].L == 2 && _connectionData.Elements[1].L == 1 && _connectionData.Elements[0].B <= 0.5 * _connectionData.ConnectionType.D))
            {
                // Unlike the neighbouring blocks, this block adds its key without a Contains
                // check.
                this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12760));
            }

            if (!(_connectionData.Elements[0].L == 2 && _connectionData.Elements[1].L == 1 && _connectionData.Elements[0].B < _connectionData.ConnectionType.D && _connectionData.Elements[0].B > 0.5 * _connectionData.ConnectionType.D))
            {
                if (!this.toRemoveSections.Contains(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12780)))
                {
                    this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12800));
                }
            }

            if (!(_connectionData.Elements[0].L == 2 && _connectionData.Elements[1].L == 1 && _connectionData.Elements[0].B >= _connectionData.ConnectionType.D))
            {
                if (!this.toRemoveSections.Contains(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12820)))
                {
                    this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12840));
                }
            }

            // The bending-class rule applies only when Element1 is a SteelElementResults. Exactly
            // one of the two keys is added: class 1 or 2 removes the first key, and class 3 or
            // higher removes the second.
            BaseConnectionModule.BusinessObjects.Results.SteelElementResults element1Results = _connectionData.Results.Element1 as BaseConnectionModule.BusinessObjects.Results.SteelElementResults;
            if (element1Results != null)
            {
                if (element1Results.bendingCapacityResult.BendingClass < 3)
                {
                    this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12860));
                }
                else
                {
                    this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12880));
                }
            }

            // Failure4, 5, 8, 9, 10 and 11 remove the first of the two keys, and any other value,
            // including Failure0, removes the second. So exactly one of this pair is always
            // removed.
            if (((BaseConnectionModule.BusinessObjects.Results.CommonResults)_connectionData.Results.Common).BrittleFailure == CommonResults.BrittleFailureEnum.Failure4 ||
                ((BaseConnectionModule.BusinessObjects.Results.CommonResults)_connectionData.Results.Common).BrittleFailure == CommonResults.BrittleFailureEnum.Failure5 ||
                ((BaseConnectionModule.BusinessObjects.Results.CommonResults)_connectionData.Results.Common).BrittleFailure == CommonResults.BrittleFailureEnum.Failure8 ||
                ((BaseConnectionModule.BusinessObjects.Results.CommonResults)_connectionData.Results.Common).BrittleFailure == CommonResults.BrittleFailureEnum.Failure10 ||
                ((BaseConnectionModule.BusinessObjects.Results.CommonResults)_connectionData.Results.Common).BrittleFailure == CommonResults.BrittleFailureEnum.Failure9 ||
                ((BaseConnectionModule.BusinessObjects.Results.CommonResults)_connectionData.Results.Common).BrittleFailure == CommonResults.BrittleFailureEnum.Failure11)
            {
                this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12900));
            }
            else
            {
                this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12932));
            }

            if (((BaseConnectionModule.BusinessObjects.Results.CommonResults)_connectionData.Results.Common).BrittleFailure != CommonResults.BrittleFailureEnum.Failure0)
            {
                this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12964));
            }

            // Kept only when BrittleFailure is Failure1.
            if (((BaseConnectionModule.BusinessObjects.Results.CommonResults)_connectionData.Results.Common).BrittleFailure != CommonResults.BrittleFailureEnum.Failure1)
            {
                this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12986));
            }

            // Both inequalities must hold, so either Failure3 or Failure7 is enough to keep this
            // section.
            if (((BaseConnectionModule.BusinessObjects.Results.CommonResults)_connectionData.Results.Common).BrittleFailure != CommonResults.BrittleFailureEnum.Failure3 &&
                ((BaseConnectionModule.BusinessObjects.Results.CommonResults)_connectionData.Results.Common).BrittleFailure != CommonResults.BrittleFailureEnum.Failure7)
            {
                this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(13008));
            }

            // Kept for Failure2 or Failure6. The value is re-cast from Results.Common in every
            // comparison, which throws if Common is not a CommonResults.
            if (((BaseConnectionModule.BusinessObjects.Results.CommonResults)_connectionData.Results.Common).BrittleFailure != CommonResults.BrittleFailureEnum.Failure2 &&
                ((BaseConnectionModule.BusinessObjects.Results.CommonResults)_connectionData.Results.Common).BrittleFailure != CommonResults.BrittleFailureEnum.Failure6)
            {
                this.toRemoveSections.Add(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(13032));
            }
        }
    }
}
