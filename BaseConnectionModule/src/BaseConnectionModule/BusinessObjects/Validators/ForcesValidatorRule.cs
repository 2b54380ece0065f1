/*
 * Validates a force entry: a nonzero value always passes, but a zero is rejected with a message
 * when every other checked force is also zero. The other forces come from the InternalForces
 * object set by SetInternalForces, which must run before Validate because the check reads it.
 * ExcludeIndex, ExcludeProperty and BackOffset choose which entries are left out, and an optional
 * delegate adds its own condition.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BIMCommonUtils;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.Resources;
using System.Linq;

namespace BaseConnectionModule.BusinessObjects.Validators
{
	public class ForcesValidatorRule : ValidationRule
	{
		private Dictionary<string, double> ForcesData;

		public delegate bool VerifyCollectionDelegate(string key);
		public VerifyCollectionDelegate VerificationFuntion;

		//Количество пропускаемых элементов с конца
		private int _backOffset;

		private InternalForces InternalForces;

		//Пропускаемый в проверке элемент усилия
		private string _excludeProperty;

		private int _excludeIndex;

		public string ExcludeProperty { get => _excludeProperty; set => _excludeProperty = value; }
		public int ExcludeIndex { get => _excludeIndex; set => _excludeIndex = value; }
		public int BackOffset { get => _backOffset; set => _backOffset = value; }

		public void Add(string forceId, double forceValue)
		{
			if (ForcesData.ContainsKey(forceId))
				ForcesData[forceId] = forceValue;
			else
				ForcesData.Add(forceId, forceValue);
		}

		public void SetInternalForces(InternalForces forces)
		{
			InternalForces = forces;
		}

		protected virtual bool CheckOtherForces()
		{
			bool result = true;

			int valueid = ExcludeIndex;

			string internalForceExcludeProperty = ExcludeProperty;

			foreach (var force in InternalForces.NVForces)
			{
				// Skips the force whose Index equals Count minus BackOffset: with three forces and
				// BackOffset 1, the force with Index 2 is skipped.
				if (force.Index == InternalForces.NVForces.Count() - BackOffset)
					continue;

				// N and Vz of the force at ExcludeIndex are left out only when ExcludeProperty
				// equals the thrust coefficient resource string.
				if (force.Index != valueid || internalForceExcludeProperty != DiPathViewerResources.ThrustForceCoefficient)
					result &= force.NForce.ComplexEq(0);

				if (force.Index != valueid || internalForceExcludeProperty != DiPathViewerResources.ThrustForceCoefficient)
					result &= force.VzForce.ComplexEq(0);

			}
			if (internalForceExcludeProperty != DiPathViewerResources.ThrustForceCoefficient)
				result &= InternalForces.MyForce.ComplexEq(0);

			// Returning false from the delegate lets a zero entry pass.
			if (VerificationFuntion != null)
				result &= VerificationFuntion(internalForceExcludeProperty);

			return result;
		}

		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			double newValue;

			newValue = ValueConversionUtils.ParseValue(value, cultureInfo);

			if (!newValue.ComplexEq(0))
				return new ValidationResult(true, null);

			// True here means all other checked forces are zero, so the zero entry is rejected.
			bool b = CheckOtherForces();

			if (b)
				return new ValidationResult(false, CommonStrings.ValidatorForcesMessage);

			return new ValidationResult(true, null);
		}

		public ForcesValidatorRule()
		{
			ForcesData = new Dictionary<string, double>();
		}
	}
}
