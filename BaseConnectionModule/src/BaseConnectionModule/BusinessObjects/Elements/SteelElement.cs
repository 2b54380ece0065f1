/*
 * Holds a steel element's material data (a library steel grade, its strengths fu and fy, Ym2 and
 * the IsKorozja flag) and keeps the grade and the strengths consistent. Choosing a grade copies
 * its name and strengths in. Editing fu or fy by hand to a different value drops the grade and
 * relabels the material as user-defined. The same fields are written to and read back from a
 * serialization stream. They are also passed to a report parser under keys that include the
 * element index.
 */
using System;
using System.Runtime.Serialization;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using BaseConnectionModule.DB;

namespace BaseConnectionModule.BusinessObjects.Elements
{

	[Serializable]
	public class SteelElement : Element
	{
		/// <summary>
		/// Set only while SteelMaterial copies a grade's strengths, so that the fu and fy setters
		/// do not treat that copy as a user edit and drop the grade again.
		/// </summary>
		private bool _isUpdatingFromMaterial;
		private DALite.Material _steelMaterial;
		private double _fy;
		private double _fu;
		private double _ym2;
		private bool _isKorozja;

		public SteelElement(string ElementIndex) : base(ElementIndex)
		{
		}
		public SteelElement()
		{
		}
		/// <summary>
		/// An element read from a file, under the keys that GetObjectData writes: a library grade
		/// is found again in the catalogue by its WM_UID, a user-defined material has none.
		/// </summary>
		public SteelElement(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The entries are enumerated instead of read by name because the grade key is absent
			// when the element was saved without a grade, and reading a missing name would throw.
			// With no matching non-null entry, _steelMaterial stays null.
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == HiddenKey(0x3aa4) && entry.Value != null)
					_steelMaterial = new MaterialStorage().GetMaterial((string)entry.Value);
			}
			_fu = info.GetDouble(HiddenKey(0x3aec));
			_fy = info.GetDouble(HiddenKey(0x3af4));
			_ym2 = info.GetDouble(HiddenKey(0x3afc));
			_isKorozja = info.GetBoolean(HiddenKey(0x3b06));
		}

		public DALite.Material SteelMaterial
		{
			get { return _steelMaterial; }
			// Assigning null only clears the grade and raises the notice, keeping the name and
			// strengths. A grade overwrites MaterialName, fu and fy, in that order.
			set
			{
				_steelMaterial = value;
				NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3a56));
				if (_steelMaterial == null) return;
				_isUpdatingFromMaterial = true;
				MaterialName = _steelMaterial.WM_DESCRIPTION;
				fu = _steelMaterial.WM_RT;
				fy = _steelMaterial.WM_RE;
				_isUpdatingFromMaterial = false;
			}
		}
		public double fy
		{
			get { return _fy; }
			set
			{
				// The old value is kept so that re-entering the same strength does not count as an
				// edit.
				double oldValue = _fy;
				_fy = value;
				NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3a74));
				if (_isUpdatingFromMaterial) return;
				// For example, with a grade whose WM_RE is 355, setting fy to 300 makes ComplexEq
				// false, so the grade is dropped while fy stays 300. Setting 355 again does
				// nothing further.
				if (ValueConversionUtils.ComplexEq(oldValue, value)) return;
				ResetToUserDefinedMaterial();
			}
		}
		public double fu
		{
			get { return _fu; }
			set
			{
				double oldValue = _fu;
				_fu = value;
				NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3a7c));
				if (_isUpdatingFromMaterial) return;
				if (ValueConversionUtils.ComplexEq(oldValue, value)) return;
				ResetToUserDefinedMaterial();
			}
		}
		public double Ym2
		{
			get { return _ym2; }
			set
			{
				_ym2 = value;
				NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3a84));
			}
		}
		public bool IsKorozja
		{
			get { return _isKorozja; }
			set
			{
				_isKorozja = value;
				NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3a8e));
			}
		}
		/// <summary>
		/// The label is set after clearing the grade because assigning null to SteelMaterial leaves
		/// MaterialName untouched.
		/// </summary>
		private void ResetToUserDefinedMaterial()
		{
			SteelMaterial = null;
			MaterialName = BaseConnectionModule.Resources.CommonStrings.UserDefinedMaterial;
		}
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// fu and fy are stored separately below, so a user-defined material keeps its
			// strengths without a grade.
			if (SteelMaterial == null)
				info.AddValue(HiddenKey(0x3ac8), null);
			else
				info.AddValue(HiddenKey(0x3aa4), SteelMaterial.WM_UID);
			info.AddValue(HiddenKey(0x3aec), fu);
			info.AddValue(HiddenKey(0x3af4), fy);
			info.AddValue(HiddenKey(0x3afc), Ym2);
			info.AddValue(HiddenKey(0x3b06), IsKorozja);
		}
		public override void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			base.PrepareReportParameters(parser, paramer);
			// Each key joins a prefix, this element's index and a suffix, so several elements can
			// fill one report without overwriting each other's entries.
			parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3b1c), _elementIndex, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3b3e))] = MaterialName.ToString();
			// Strengths are formatted in the stress unit, while Ym2 below is shown without a unit.
			parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3b44), _elementIndex, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3b52))] = UnitsHelper.GetDisplay(fu, S.StressUnit).ToString();
			parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3b58), _elementIndex, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3b66))] = UnitsHelper.GetDisplay(fy, S.StressUnit).ToString();
			parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3b6c), _elementIndex, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3b7c))] = UnitsHelper.GetDisplay(Ym2, S.NoUnit).ToString();
			parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3b82), _elementIndex, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x3b9e))] = IsKorozja.ToString();
		}
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			MaterialStorage storage = new MaterialStorage();
			// Going through the property means the default grade also fills MaterialName, fu and
			// fy. The later Ym2 and IsKorozja setters never reset the grade.
			SteelMaterial = storage.GetDefaultSteelMaterial((int)S.SteelMaterialDb.Value);
			B = 15d;
			H = 250d;
			Ym2 = 1.25;
			IsKorozja = false;
		}
	}
}
