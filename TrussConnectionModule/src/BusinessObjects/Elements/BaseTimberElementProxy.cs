/*
 * Lets a group of timber elements be read and edited as one object. Each getter returns the value
 * of the first element in the list, and each setter writes the same value to every element, so the
 * elements agree after any set. Serialization is handed to the base class. For reports, it writes
 * stress and factor entries into a parser, either one numbered set per element or one set under
 * the proxy's own index.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Enums;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
namespace TrussConnectionModule.BusinessObjects.Elements
{
	[Serializable]
	public class BaseTimberElementProxy : ElementProxy
	{
		public TimberMaterialEnum MaterialCategory
		{
			get
			{
				// The getter reads only element 0, so the list must be non-empty and hold
				// BaseTimberElement instances; otherwise the index or the cast throws. Differences
				// between elements are hidden until a setter makes them equal.
				return ((BaseTimberElement)_elemements[0]).MaterialCategory;
			}
			set
			{
				// Every element is cast, so one non-timber element in the list makes the setter
				// throw partway, leaving the earlier elements already changed.
				foreach (Element e in _elemements)
				{
					BaseTimberElement baseTimberElement = (BaseTimberElement)e;
					baseTimberElement.MaterialCategory = value;
				}
			}
		}

		public double Kl
		{
			get
			{
				return ((BaseTimberElement)_elemements[0]).Kl;
			}
			set
			{
				foreach (Element e in _elemements)
				{
					((BaseTimberElement)e).Kl = value;
				}
			}
		}

		public bool KlAvailable
		{
			get
			{
				return ((BaseTimberElement)_elemements[0]).KlAvailable;
			}
			set
			{
				foreach (Element e in _elemements)
				{
					BaseTimberElement baseTimberElement = (BaseTimberElement)e;
					baseTimberElement.KlAvailable = value;
				}
			}
		}

		public bool KlEnabled
		{
			get
			{
				return ((BaseTimberElement)_elemements[0]).KlEnabled;
			}
			set
			{
				foreach (Element e in _elemements)
				{
					((BaseTimberElement)e).KlEnabled = value;
				}
			}
		}

		public double Ym
		{
			get
			{
				return ((BaseTimberElement)_elemements[0]).Ym;
			}
			set
			{
				foreach (Element e in _elemements)
				{
					((BaseTimberElement)e).Ym = value;
				}
			}
		}

		public double Ftk
		{
			get
			{
				return ((BaseTimberElement)_elemements[0]).Ftk;
			}
			set
			{
				foreach (Element e in _elemements)
				{
					((BaseTimberElement)e).Ftk = value;
				}
			}
		}

		public double Fc90k
		{
			get
			{
				return ((BaseTimberElement)_elemements[0]).Fc90k;
			}
			set
			{
				foreach (Element e in _elemements)
				{
					((BaseTimberElement)e).Fc90k = value;
				}
			}
		}

		public double Fvk
		{
			get
			{
				return ((BaseTimberElement)_elemements[0]).Fvk;
			}
			set
			{
				foreach (Element e in _elemements)
				{
					((BaseTimberElement)e).Fvk = value;
				}
			}
		}

		public double LVLS
		{
			get
			{
				return ((BaseTimberElement)_elemements[0]).LVLS;
			}
			set
			{
				foreach (Element e in _elemements)
				{
					((BaseTimberElement)e).LVLS = value;
				}
			}
		}

		/// <summary>
		/// Passes a null index to the base constructor.
		/// </summary>
		public BaseTimberElementProxy(List<Element> elemements) : base(elemements, null)
		{
		}

		public BaseTimberElementProxy(List<Element> elemements, string index) : base(elemements, index)
		{
		}

		/// <summary>
		/// The class adds no fields, so only base state is stored.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// The serialization constructor is required for this type to be rebuilt from the data
		/// written by GetObjectData.
		/// </summary>
		public BaseTimberElementProxy(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			// Base entries are written first, then the timber entries are added to the same
			// parser.
			base.PrepareReportParameters(parser, paramer);
			// When the index is "n", keys are numbered from 1 in list order; for example, three
			// elements give the suffixes 1_, 2_ and 3_.
			if (_elementIndex == "n")
			{
				int num = 1;
				// The strength and factor values and the timber class are read from each member.
				foreach (Element element in _elemements)
				{
					BaseTimberElement timberElement = (BaseTimberElement)element;
					parser["ftim_" + num.ToString() + "_"] = UnitsHelper.GetDisplay(timberElement.Ftk, S.StressUnit);
					parser["EC5_ftim_fc90k_" + num.ToString() + "_"] = UnitsHelper.GetDisplay(timberElement.Fc90k, S.StressUnit);
					parser["fv_c_" + num.ToString() + "_"] = UnitsHelper.GetDisplay(timberElement.Fvk, S.StressUnit);
					parser["dl_" + num.ToString() + "_"] = UnitsHelper.GetDisplay(timberElement.LVLS, S.NoUnit);
					parser["h_" + num.ToString() + "_"] = UnitsHelper.GetDisplay(timberElement.Ym, S.NoUnit);
					parser["drzewo_" + num.ToString() + "_"] = element.KlasaDrewna;
					num++;
				}
			}
			else
			{
				// Otherwise the proxy index forms the key, for example "2" gives "ftim_2_", and
				// the values come from the getters, meaning the first element only.
				parser["ftim_" + _elementIndex + "_"] = UnitsHelper.GetDisplay(Ftk, S.StressUnit);
				parser["EC5_ftim_fc90k_" + _elementIndex + "_"] = UnitsHelper.GetDisplay(Fc90k, S.StressUnit);
				parser["fv_c_" + _elementIndex + "_"] = UnitsHelper.GetDisplay(Fvk, S.StressUnit);
				parser["dl_" + _elementIndex + "_"] = UnitsHelper.GetDisplay(LVLS, S.NoUnit);
				parser["h_" + _elementIndex + "_"] = UnitsHelper.GetDisplay(Ym, S.NoUnit);
				// This reads the first element directly, matching the getters above.
				parser["drzewo_" + _elementIndex + "_"] = _elemements[0].KlasaDrewna;
			}
		}
	}
}
