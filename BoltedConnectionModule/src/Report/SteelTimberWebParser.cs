/*
 * Decides which sections of a steel-to-timber connection report are dropped by filling the
 * inherited toRemoveSections list from the connection's input data and computed results. Each
 * override first makes a guard call that can end it early, then runs the base preparation, then
 * adds section texts. The texts come from the first element's steel results, its corrosion flag,
 * TSwitched, the L counts of the first two elements, plate thickness B against connector D,
 * bending class and brittle failure mode. Section names are looked up by numeric id through Text,
 * and the internal static accessors each cast an object argument and return one member.
 */
namespace BoltedConnectionModule.Report
{
	using BaseConnectionModule.BusinessObjects;
	using BaseConnectionModule.BusinessObjects.Connectors;
	using BaseConnectionModule.BusinessObjects.Elements;
	using BaseConnectionModule.BusinessObjects.Results;
	using BaseConnectionModule.Enums;
	using BaseConnectionModule.ReportEngine;
	using System.Collections.Generic;

	/// <summary>
	/// Declares no fields of its own, so everything it decides lives in the inherited
	/// toRemoveSections list once the two overrides have run.
	/// </summary>
	public class SteelTimberWebParser : CommonConnectionWebParser
	{
		public SteelTimberWebParser(ConnectionData connectionData, System.IO.Stream reportStream, string applicationTempFolder)
			: base(connectionData, reportStream, applicationTempFolder)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void PrepareElementConditions()
		{
			// When this guard call returns true for its argument, the method returns at once, so
			// neither the base conditions nor the steel rules below are added.
			if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(512))
			{
				return;
			}
			// The base conditions run first, so the rules below add to whatever the base already
			// put in toRemoveSections.
			base.PrepareElementConditions();

			// Element1 is checked with as rather than a cast: when the first element's results are
			// not steel results, the method ends with only the base conditions. The cast of
			// Results to GeneralResults still throws if Results is another type.
			SteelElementResults SteelElementResult = ((GeneralResults)_connectionData.Results).Element1 as SteelElementResults;
			if (SteelElementResult == null)
			{
				return;
			}

			// Each rule gets the shared removal list, one result value and text ids; this stretch
			// rule also carries a list of three further text ids.
			AddVerificationRule(toRemoveSections, SteelElementResult.stretchForcesCapacityResult.Result, Text(18958), Text(18978), new List<string> { Text(19000), Text(19020), Text(19038) });
			AddVerificationRule(toRemoveSections, SteelElementResult.steelShearCapacityResult.RVcRd1, Text(19056), Text(19076));
			AddVerificationRule(toRemoveSections, SteelElementResult.steelShearCapacityResult.RVcRd1, Text(19098), Text(19120));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void PrepareConditions()
		{
			// Same guard as in PrepareElementConditions but with its own argument; a true result
			// skips the whole method, base included.
			if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(516))
			{
				return;
			}
			base.PrepareConditions();

			// Precondition: Elements holds at least two entries and the first is a SteelElement;
			// otherwise the as yields null and reading IsKorozja throws.
			SteelElement SteelElement = _connectionData.Elements[0] as SteelElement;
			// Each flag below keeps one section of a pair and drops its counterpart; the Contains
			// check only stops the add when the list already holds the checked text.
			if (SteelElement.IsKorozja)
			{
				if (!toRemoveSections.Contains(Text(19178)))
				{
					toRemoveSections.Add(Text(19198));
				}
			}
			else if (!toRemoveSections.Contains(Text(19142)))
			{
				toRemoveSections.Add(Text(19160));
			}

			if (_connectionData.ConnectionGeneral.TSwitched)
			{
				if (!toRemoveSections.Contains(Text(19258)))
				{
					toRemoveSections.Add(Text(19278));
				}
			}
			else if (!toRemoveSections.Contains(Text(19218)))
			{
				toRemoveSections.Add(Text(19238));
			}

			// The three plate tests split B against D: with D = 12, B = 6 is thin (6 <= 6), B = 8
			// is medium (6 < 8 < 12) and B = 12 is thick. For positive D exactly one holds, so an
			// L pair of 1 and 1 keeps one of the three sections, and any other pair drops all
			// three.
			bool thinPlateSingleSingle = _connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 1
				&& _connectionData.Elements[0].B <= 0.5 * _connectionData.ConnectionType.D;
			if (!thinPlateSingleSingle && !toRemoveSections.Contains(Text(19298)))
			{
				toRemoveSections.Add(Text(19316));
			}

			bool mediumPlateSingleSingle = _connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 1
				&& _connectionData.Elements[0].B < _connectionData.ConnectionType.D
				&& _connectionData.Elements[0].B > 0.5 * _connectionData.ConnectionType.D;
			if (!mediumPlateSingleSingle && !toRemoveSections.Contains(Text(19334)))
			{
				toRemoveSections.Add(Text(19352));
			}

			bool thickPlateSingleSingle = _connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 1
				&& _connectionData.Elements[0].B >= _connectionData.ConnectionType.D;
			if (!thickPlateSingleSingle && !toRemoveSections.Contains(Text(19370)))
			{
				toRemoveSections.Add(Text(19388));
			}

			// Only the L pair 1 and 2 keeps this section; the pair 2 and 1 is split by thickness
			// below with the same bounds as the single-single tests.
			bool singleDouble = _connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 2;
			if (!singleDouble && !toRemoveSections.Contains(Text(19406)))
			{
				toRemoveSections.Add(Text(19426));
			}

			bool thinPlateDoubleSingle = _connectionData.Elements[0].L == 2 && _connectionData.Elements[1].L == 1
				&& _connectionData.Elements[0].B <= 0.5 * _connectionData.ConnectionType.D;
			if (!thinPlateDoubleSingle)
			{
				toRemoveSections.Add(Text(19446));
			}

			bool mediumPlateDoubleSingle = _connectionData.Elements[0].L == 2 && _connectionData.Elements[1].L == 1
				&& _connectionData.Elements[0].B < _connectionData.ConnectionType.D
				&& _connectionData.Elements[0].B > 0.5 * _connectionData.ConnectionType.D;
			if (!mediumPlateDoubleSingle && !toRemoveSections.Contains(Text(19466)))
			{
				toRemoveSections.Add(Text(19486));
			}

			bool thickPlateDoubleSingle = _connectionData.Elements[0].L == 2 && _connectionData.Elements[1].L == 1
				&& _connectionData.Elements[0].B >= _connectionData.ConnectionType.D;
			if (!thickPlateDoubleSingle && !toRemoveSections.Contains(Text(19506)))
			{
				toRemoveSections.Add(Text(19526));
			}

			// Read again here because PrepareConditions has no access to the local in
			// PrepareElementConditions; with non-steel results neither bending section is dropped.
			SteelElementResults SteelElementResult = ((GeneralResults)_connectionData.Results).Element1 as SteelElementResults;
			if (SteelElementResult != null)
			{
				// Class 3 or above drops one section and lower classes drop the other, so exactly
				// one of the pair goes; class 2, for example, adds text 19546.
				if (SteelElementResult.bendingCapacityResult.BendingClass >= 3)
				{
					toRemoveSections.Add(Text(19566));
				}
				else
				{
					toRemoveSections.Add(Text(19546));
				}
			}

			// The mode read here drives both the switch and the four checks below.
			CommonResults.BrittleFailureEnum brittleFailure = ((GeneralResults)_connectionData.Results).Common.BrittleFailure;
			// The six listed failure modes share one outcome; any other mode drops the other
			// section instead.
			switch (brittleFailure)
			{
				case CommonResults.BrittleFailureEnum.e:
				case CommonResults.BrittleFailureEnum.f:
				case CommonResults.BrittleFailureEnum.j:
				case CommonResults.BrittleFailureEnum.l:
				case CommonResults.BrittleFailureEnum.k:
				case CommonResults.BrittleFailureEnum.m:
					toRemoveSections.Add(Text(19586));
					break;
				default:
					toRemoveSections.Add(Text(19618));
					break;
			}

			// Each of the four checks keeps its section only for its own modes. For mode d, the
			// switch's default adds text 19618, the a, b and c/g sections are dropped, and only
			// the d/h section stays.
			if (brittleFailure != CommonResults.BrittleFailureEnum.a)
			{
				toRemoveSections.Add(Text(19650));
			}
			if (brittleFailure != CommonResults.BrittleFailureEnum.b)
			{
				toRemoveSections.Add(Text(19672));
			}
			if (brittleFailure != CommonResults.BrittleFailureEnum.d
				&& brittleFailure != CommonResults.BrittleFailureEnum.h)
			{
				toRemoveSections.Add(Text(19694));
			}
			if (brittleFailure != CommonResults.BrittleFailureEnum.c
				&& brittleFailure != CommonResults.BrittleFailureEnum.g)
			{
				toRemoveSections.Add(Text(19718));
			}
		}

		/// <summary>
		/// Every section name in this class comes through here from a numeric id, passed on as is.
		/// </summary>
		private static string Text(int id)
		{
			return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(id);
		}

		/// <summary>
		/// The accessors from here down each cast their object argument to one concrete type and
		/// return a single member. A wrong type throws InvalidCastException, and a null argument
		/// fails on the member read.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResults(object connectionData)
		{
			return ((ConnectionData)connectionData).Results;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetStretchForcesCapacityResult(object steelElementResults)
		{
			return ((SteelElementResults)steelElementResults).stretchForcesCapacityResult;
		}

		/// <summary>
		/// Reads Result through the AbstractCapacityResult base, so any capacity result deriving
		/// from it is accepted.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static ConnectionResultEnum GetResult(object capacityResult)
		{
			return ((AbstractCapacityResult)capacityResult).Result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSteelShearCapacityResult(object steelElementResults)
		{
			return ((SteelElementResults)steelElementResults).steelShearCapacityResult;
		}

		/// <summary>
		/// Returns the RVcRd1 value that PrepareElementConditions hands to the shear rules.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static ConnectionResultEnum GetRVcRd1(object shearCapacityResult)
		{
			return ((SteelShearCapacityResult)shearCapacityResult).RVcRd1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetIsKorozja(object steelElement)
		{
			return ((SteelElement)steelElement).IsKorozja;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetTSwitched(object connectorGeneral)
		{
			return ((ConnectorGeneral)connectorGeneral).TSwitched;
		}

		/// <summary>
		/// GetL and GetB accept any Element, matching the L counts and B thickness compared in
		/// PrepareConditions.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetL(object element)
		{
			return ((Element)element).L;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double GetB(object element)
		{
			return ((Element)element).B;
		}

		/// <summary>
		/// D is read from the connector type and is the value the B thresholds in PrepareConditions
		/// scale by, at half and at full size.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double GetD(object connectorType)
		{
			return ((ConnectorType)connectorType).D;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetConnectionType(object connectionData)
		{
			return ((ConnectionData)connectionData).ConnectionType;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetElement1(object generalResults)
		{
			return ((GeneralResults)generalResults).Element1;
		}

		/// <summary>
		/// Works on the ElementResults base, so any ElementResults qualifies, not only steel ones.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetBendingCapacityResult(object elementResults)
		{
			return ((ElementResults)elementResults).bendingCapacityResult;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetBendingClass(object bendingCapacityResult)
		{
			return ((BendingCapacityResult)bendingCapacityResult).BendingClass;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCommon(object generalResults)
		{
			return ((GeneralResults)generalResults).Common;
		}

		/// <summary>
		/// Returns the mode PrepareConditions switches on; mode a, for example, keeps only the a
		/// section among the four checks there.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static CommonResults.BrittleFailureEnum GetBrittleFailure(object commonResults)
		{
			return ((CommonResults)commonResults).BrittleFailure;
		}
	}
}
