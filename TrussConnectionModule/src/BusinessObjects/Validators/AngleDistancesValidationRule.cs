/*
 * Rejects an entered distance that lies closer than Range to any stored distance. Distances are
 * stored under string keys through StoreDistance and kept for the rule's lifetime. Validate checks
 * the value against every stored distance and returns the first conflict as an error message,
 * formatted with Range.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.Validators;

namespace TrussConnectionModule.BusinessObjects.Validators
{
	public class AngleDistancesValidationRule : BIMCommonValidationRule
	{
		private Dictionary<string, double> _storedDistances = new Dictionary<string, double>();

		private double _range;

		/// <summary>
		/// With a Range of zero or less the strict comparison below can never succeed, so every
		/// value passes.
		/// </summary>
		public double Range
		{
			get
			{
				return _range;
			}
			set
			{
				_range = value;
			}
		}

		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			double num = GetValueFromObject(value, cultureInfo);
			foreach (double storedDistance in _storedDistances.Values)
			{
				// The test is strict. With a Range of 10 and a stored 50, a value of 59 fails (9 <
				// 10), but 60 passes (10 is not < 10).
				if (Math.Abs(num - storedDistance) < Range)
				{
					string str = TrussConnectionModule.Resources.Strings.AngeDistanceValidationMessage;
					// Units are added to Range only when the group name is non-empty and found in
					// the settings; otherwise the raw number is shown.
					if (UnitDefinitionGroupName == "")
					{
						str = string.Format(str, Range);
					}
					else if (((IAbstractSettings)Settings).ListOfProperties.ContainsKey(UnitDefinitionGroupName))
					{
						XElement xElement = ((IAbstractSettings)Settings).ListOfProperties[UnitDefinitionGroupName];
						str = string.Format(str, UnitsHelper.GetDisplayWithUnit(Range, xElement));
					}
					else
					{
						str = string.Format(str, Range);
					}
					return new ValidationResult(false, str);
				}
			}
			// This is also the result when no distances have been stored.
			return new ValidationResult(true, null);
		}

		/// <summary>
		/// Each key holds only its latest distance; storing under an existing key overwrites it.
		/// </summary>
		internal void StoreDistance(string key, double distance)
		{
			if (!_storedDistances.ContainsKey(key))
			{
				_storedDistances.Add(key, distance);
			}
			else
			{
				_storedDistances[key] = distance;
			}
		}

		public AngleDistancesValidationRule()
		{
		}
	}
}
