/*
 * Truss calculations do no computing of their own and hand the work to each angled timber-timber
 * module the truss holds. Calculate and SetDefaults cast the data to TrussTTData and loop over its
 * ConnectionModules, calling each module's Recalculate or its own SetDefaults. Any other data type
 * is skipped without error. The result, geometry and connector-length overrides are empty, so the
 * base versions do not run.
 */
using AngledTimberTimberConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;

namespace TrussConnectionModule.BusinessObjects.Calculations
{
	public class TrussCalculations : AngledCalculations
	{
		public override void Calculate(ConnectionData data)
		{
			// The 'as' cast gives null for data that is not a truss, and the null check then makes
			// the call do nothing.
			TrussTTData trussTTData = data as TrussTTData;
			if (trussTTData != null)
			{
				foreach (AngledTimberTimberData item in trussTTData.ConnectionModules)
				{
					item.Recalculate();
				}
			}
		}

		/// <summary>
		/// These empty overrides replace the base logic, so no common, per-element or connector
		/// results are computed at truss level.
		/// </summary>
		protected override void CalculateCommonResults(ConnectionData data)
		{
		}

		public override void CalculateEl1Results(ConnectionData data)
		{
		}

		public override void CalculateEl2Results(ConnectionData data)
		{
		}

		public override void CalculateConnectorsLength(ConnectionData connectionData)
		{
		}

		public override void CalculateGeometry(ConnectionData data)
		{
		}

		public override void SetDefaults(ConnectionData data)
		{
			TrussTTData trussTTData = data as TrussTTData;
			if (trussTTData != null)
			{
				foreach (AngledTimberTimberData item in trussTTData.ConnectionModules)
				{
					// Each module passes itself to its own Calculations object, so every module
					// sets its defaults with its own rules.
					item.Calculations.SetDefaults(item);
				}
			}
		}

		public override void ValidateGeometry(ConnectionData data)
		{
			// Geometry is never checked here; the result is always left as NA (not checked).
			data.Results.GeometryControl = ConnectionResultEnum.NA;
		}

		public TrussCalculations()
		{
		}
	}
}
