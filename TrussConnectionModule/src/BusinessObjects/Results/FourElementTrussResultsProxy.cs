/*
 * Extends the three-element truss results proxy so that reports also cover a fourth member.
 * Serialization adds nothing to the base class. Element 3 comes by position from the first
 * component result list, and element 4 is the entry with the smallest An in the second list.
 * Report preparation fills the base parameters first, then values for each member, then the
 * member-4 keys.
 */
using System;
using System.Linq;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;

namespace TrussConnectionModule.BusinessObjects.Results
{
    [Serializable]
    public class FourElementTrussResultsProxy : ThreeElementTrussResultsProxy 
    {
        public FourElementTrussResultsProxy()
        {
        }

        #region ISerializable

        /// <summary>
        /// This class adds no fields, so it only calls the base, and the constructor below reads
        /// the same data back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public FourElementTrussResultsProxy(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
        public override ElementResults Element3Results
        {
            get
            {
                if (componentResults1.Count == 0)
                    return null;
                // Element 3 is taken by index, so the order of componentResults1 decides which
                // member is reported.
                return componentResults1[2];
            }
        }

        public ElementResults Element4Results
        {
            get
            {
                if (componentResults2.Count == 0)
                    return null;
                // The member with the smallest net area is reported. For example, An values 12 and
                // 9 yield the entry with 9, and on a tie OrderBy keeps list order.
                return componentResults2.OrderBy(e=>e.An).First();
            }
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);

            // Numbering starts at 1 in list order, so the first item fills the Member1 keys.
            int i=1;
            foreach (ElementResults item in this.componentResults1)
            {
                // Only this key starts with a capital M, so template keys must match each casing
                // exactly.
                parser["Member" + i.ToString() + "Stretch_Capacity"] = UnitsHelper.GetDisplay(item.stretchCapacityResult.Sigmat0d, ((Settings)S).StressUnit);
                parser["member" + i.ToString() + "AN"] = UnitsHelper.GetDisplay(item.An, ((Settings)S).ElementSectionAreaUnit);
                parser["member" + i.ToString() + "w_stretch"] = UnitsHelper.GetDisplay(item.stretchCapacityResult.wStretch, ((Settings)S).NoUnit);
                parser["member" + i.ToString() + "ft"] = UnitsHelper.GetDisplay(item.stretchCapacityResult.ft0d, ((Settings)S).StressUnit);
                i++;
            } 

            // Runs after the loop, so when a fourth-member result exists these fixed member-4 keys
            // replace any member-4 values the loop wrote when componentResults1 has four or more items.
            if (Element4Results != null)
            {
                parser["Member" + "4" + "Stretch_Capacity"] = UnitsHelper.GetDisplay(Element4Results.stretchCapacityResult.Sigmat0d, ((Settings)S).StressUnit);
                parser["member" + "4" + "AN"] = UnitsHelper.GetDisplay(Element4Results.An, ((Settings)S).ElementSectionAreaUnit);
                parser["member" + "4" + "w_stretch"] = UnitsHelper.GetDisplay(Element4Results.stretchCapacityResult.wStretch, ((Settings)S).NoUnit);
                parser["member" + "4" + "ft"] = UnitsHelper.GetDisplay(Element4Results.stretchCapacityResult.ft0d, ((Settings)S).StressUnit);
            }

        }
    }
}
