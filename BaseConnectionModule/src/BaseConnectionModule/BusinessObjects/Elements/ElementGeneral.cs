/*
 * Holds the general geometry inputs of a connection element: a dihedral angle, two overhang
 * lengths and a slope value. Two subclasses each add one more value. Setters raise property-change
 * notifications through NotifyObject. Each level extends three virtual operations by calling the
 * base first: GetObjectData writes named values, the serialization constructor reads the same
 * names back, and PrepareReportParameters writes unit-formatted strings into a parser.
 * SetDefaultValues also runs the base defaults before its own, so a subclass can replace a value
 * the base set.
 */
using System;
using System.Runtime.Serialization;

using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;

namespace BaseConnectionModule.BusinessObjects.Elements
{
    /// <summary>
    /// Because the class implements ISerializable, the keys written in GetObjectData must match
    /// those read by the (SerializationInfo, StreamingContext) constructor, at every level of the
    /// hierarchy.
    /// </summary>
    [Serializable]
    public class ElementGeneral : NotifyObject, IReportParameters, ISerializable
    {
        #region Поля

        double _elementAngle;
        double _ld1;
        double _ld2;
        double _ymConn;

        #endregion

        #region Неабстрактные свойства

        #region Двугранный угол

        public double ElementAngle
        {
            get => _elementAngle;
            set
            {
                // Only an upper limit is applied. For example, 3.0 is stored as 2.96705973, while
                // negative angles pass unchanged. The notification fires in either case.
                if (value > 2.96705973)
                {
                    value = 2.96705973;
                }

                _elementAngle = value;
                NotifyPropertyChanged("ElementAngle");
            }
        }
        #endregion

        #region Длины свесов

        public virtual double ld1
        {
            get => _ld1;
            set { _ld1 = value; NotifyPropertyChanged("ld1"); }
        }

        public virtual double ld2
        {
            get => _ld2;
            set { _ld2 = value; NotifyPropertyChanged("ld2"); }
        }


        #endregion

        #region Крутизна скоса

        public virtual double YmConn
        {
            get => _ymConn;
            set { _ymConn = value; NotifyPropertyChanged("YmConn"); }
        }
        #endregion

        #endregion

        #region Общие методы

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ElementAngle", ElementAngle);
            // YmConn is stored under the key "ConnectionSlope", not under its property name. The
            // deserializing constructor and the report use the same key.
            info.AddValue("ConnectionSlope", YmConn);
            info.AddValue("ld1", ld1);
            info.AddValue("ld2", ld2);
        }


        public ElementGeneral()
            : base()
        {
        }

        /// <summary>
        /// Assigns the fields directly, so restored values skip the ElementAngle cap and raise no
        /// change notifications.
        /// </summary>
        public ElementGeneral(SerializationInfo info, StreamingContext context)
        {
            _elementAngle = info.GetDouble("ElementAngle");
            _ymConn = info.GetDouble("ConnectionSlope");
            _ld1 = info.GetDouble("ld1");
            _ld2 = info.GetDouble("ld2");
        }

        public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Each value is converted with UnitsHelper.GetDisplay for its unit before being turned
            // into text. The slope uses S.NoUnit.
            parser["ElementAngle"] = UnitsHelper.GetDisplay(ElementAngle, S.AngleUnit).ToString();

            //параметры свесов
            parser["ld1"] = UnitsHelper.GetDisplay(ld1, S.ElementSectionUnit).ToString();

            parser["ld2"] = UnitsHelper.GetDisplay(ld2, S.ElementSectionUnit).ToString();

            parser["ConnectionSlope"] = UnitsHelper.GetDisplay(YmConn, S.NoUnit).ToString();
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            YmConn = 1.3;
            ld1 = 1000;
            ld2 = 1000;
            // PI/4 is below the cap, so it is stored as given.
            ElementAngle = Math.PI / 4;
        }


        #endregion
    }


    [Serializable]
    public class StraightElementGeneral : ElementGeneral
    {
        double _lz;
        public double Lz
        {
            get => _lz;
            set { _lz = value; NotifyPropertyChanged("Lz"); }
        }


        public StraightElementGeneral()
            : base()
        {
        }

        public StraightElementGeneral(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Runs after the base constructor has read its four keys. If a stream lacks "Lz",
            // GetDouble throws a SerializationException.
            _lz = info.GetDouble("Lz");
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);

            // Lz is reported with S.BookmarkLengthUnit, unlike the overhangs, which use
            // S.ElementSectionUnit.
            parser["Lz"] = UnitsHelper.GetDisplay(Lz, S.BookmarkLengthUnit).ToString();
        }


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Lz", Lz);
        }


        public override void SetDefaultValues()
        {
            // The base call must come first. It sets ElementAngle to PI/4, which the assignment
            // below then replaces with 0.
            base.SetDefaultValues();

            // устанаваливаем длину
            Lz = 500;

            // устанаваливаем ElementAngle = 0
            ElementAngle = 0;
        }

    }

    
    /// <summary>
    /// Adds Ym0 to the straight element. Its defaults are the straight element's defaults plus Ym0
    /// = 1.
    /// </summary>
    [Serializable]
    public class SteelStraightElementGeneral : StraightElementGeneral
    {
        #region Поля
        double _ym0;
        #endregion


        #region Неабстрактные свойства

        public double Ym0
        {
            get => _ym0;
            set
            {
                _ym0 = value; NotifyPropertyChanged("Ym0");
            }
        }
        #endregion

        #region Общие методы

        public SteelStraightElementGeneral()
            : base()
        {
        }

        public SteelStraightElementGeneral(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _ym0 = info.GetDouble("Ym0");
        }


        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            // Ym0 is reported under "Slope", kept separate from YmConn's "ConnectionSlope".
            parser["Slope"] = UnitsHelper.GetDisplay(Ym0, S.NoUnit).ToString();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // SerializationInfo looks values up by name, so the order of these AddValue calls does
            // not affect reading them back.
            info.AddValue("Ym0", Ym0);
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Ym0 = 1;
        }


        #endregion
    }
}
