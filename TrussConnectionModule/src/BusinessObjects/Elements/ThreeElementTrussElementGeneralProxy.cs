/*
 * Presents a list of two or more AngledElementGeneral items as one angled element, and its
 * properties route to those items by index. Alpha1 and ld1 use item 0, while Alpha2 and ld2 use
 * item 1's ElementAngle and ld1. ld3 and YmConn read item 0 but write the same value to every
 * item. SetDefaultValues resets each item and then sets the first two angles, and
 * PrepareReportParameters writes the six values with units into a report parser.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using BIMCommonUtils.Converters.Units;

namespace TrussConnectionModule.BusinessObjects.Elements
{
    [Serializable]
    public class ThreeElementTrussElementGeneralProxy : AngledElementGeneral
    {
        public List<AngledElementGeneral> _generals;

        public ThreeElementTrussElementGeneralProxy(List<AngledElementGeneral> generals)
        {
            // The index-1 accessors need a second item. More than two items are accepted, but any
            // extra items only receive the ld3 and YmConn writes and the default resets.
            if (generals.Count < 2) throw new ArgumentException("generals.Count < 2");
            _generals = generals;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public ThreeElementTrussElementGeneralProxy(SerializationInfo info, StreamingContext context)
        {
        }
        
        public override void SetDefaultValues()
        {
            foreach (AngledElementGeneral item in _generals)
            {
                item.SetDefaultValues();
            }
            // This runs after the per-item resets, so the angles set here replace whatever each
            // item's own SetDefaultValues assigned.
            SetDefaultAngles();
        }
	
		protected virtual void SetDefaultAngles()
		{
			// These are π/2 (90°) for the first item and π/4 (45°) for the second, in radians.
			_generals[0].ElementAngle = Math.PI / 2;
			_generals[1].ElementAngle = Math.PI / 4;
        }
        
        public double Alpha1
        {
            get { return _generals[0].ElementAngle;}
			set{
				_generals[0].ElementAngle = value;
                NotifyPropertyChanged("Area1");
            }
        }
        
        public double Alpha2
        {
            get { return _generals[1].ElementAngle;}
			set{
				_generals[1].ElementAngle = value;
                NotifyPropertyChanged("Area2");
            }
        }

        public override double ld1
        {
            get { return _generals[0].ld1;}
            set {
                _generals[0].ld1 = value;
                NotifyPropertyChanged("Ld1");
            }
        }

        public override double ld2
        {
            // The proxy's ld2 is the second item's ld1, not its ld2.
            get { return _generals[1].ld1; }
            set
            {
                _generals[1].ld1 = value;
                NotifyPropertyChanged("Ld2");
            }
        }


        public virtual double ld3
        {
            // This reads only item 0, which matches the other items as long as ld2 is written
            // through this setter.
            get { return _generals[0].ld2; }
            set{
                foreach (AngledElementGeneral item in _generals)
                {
                    item.ld2 = value;
                }
                NotifyPropertyChanged("Ld3");
            }
        }

        public override double YmConn
        {
            get { return _generals[0].YmConn; }
            set
            {
                foreach (AngledElementGeneral item in _generals)
                {
                    item.YmConn = value;
                }
                NotifyPropertyChanged("YmConn");
            }
        }

        public override void PrepareReportParameters(BIMCommonUtils.ReportingServices.IParserParameters parser, string paramer)
        {
            parser["Alpha1"] = UnitsHelper.GetDisplay(Alpha1, S.AngleUnit);
            parser["Alpha2"] = UnitsHelper.GetDisplay(Alpha2, S.AngleUnit);
            parser["ld1"] = UnitsHelper.GetDisplay(ld1, S.ElementSectionUnit);
            parser["ld2"] = UnitsHelper.GetDisplay(ld2, S.ElementSectionUnit);
            parser["ld3"] = UnitsHelper.GetDisplay(ld3, S.ElementSectionUnit);
            parser["YmConn"] = UnitsHelper.GetDisplay(YmConn, S.NoUnit);
        }
    }
}
