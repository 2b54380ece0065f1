/*
 * Holds a bolted connection's common results: a torque value, two axial force values, a minimum
 * compression value and dw, which it writes into report parameters in display units. MyRk,
 * Fc90k12Min and dw pass through ValidateValue when set. F1axRk and F2axRk are public fields that
 * are assigned directly, without that step.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using BIMCommonUtils.Converters;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using BoltedConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.BusinessObjects.Results
{
	[Serializable]
	public partial class BoltedCommonResults : CommonResults
	{
		private double _myRk;

		public double F1axRk;

		public double F2axRk;

		private double _fc90k12Min;

		private double _dw;

		public double MyRk
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _myRk;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_myRk = ValidateValue(value);
			}
		}

		public double Fc90k12Min
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _fc90k12Min;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_fc90k12Min = ValidateValue(value);
			}
		}

		public double dw
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _dw;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_dw = ValidateValue(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			// The base writes its parameters first, so any of these keys that match a base entry
			// replace it.
			base.PrepareReportParameters(parser, paramer);
			// Each value goes through UnitsHelper.GetDisplay with the unit member for its kind
			// before ToString: torque for MyRk, force for the two axial values, element section
			// for dw and stress for Fc90k12Min.
			parser["MyRk"] = UnitsHelper.GetDisplay(MyRk, S.TorqueUnit).ToString();
			parser["F1axRk"] = UnitsHelper.GetDisplay(F1axRk, S.ForceUnit).ToString();
			parser["F2axRk"] = UnitsHelper.GetDisplay(F2axRk, S.ForceUnit).ToString();
			parser["dw"] = UnitsHelper.GetDisplay(dw, S.ElementSectionUnit).ToString();
			parser["Fc90k12Min"] = UnitsHelper.GetDisplay(Fc90k12Min, S.StressUnit).ToString();
		}

		/// <summary>
		/// Adds no entries of its own, so serialization is left entirely to the base.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BoltedCommonResults()
		{
			yd(this);
		}
	}
}
