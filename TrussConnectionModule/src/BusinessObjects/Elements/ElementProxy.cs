/*
 * Presents a list of elements as one Element, so a view can edit them together. Shared setters (B,
 * H, L, Rok, MaterialName, SetDefaultValues) write to every listed element, while getters read the
 * first one; H1 to H3 reach the first three elements by position. The constructor subscribes to
 * each element's PropertyChanged, and the proxy re-raises those events, adding a numbered
 * "ElementIndexN" event when an element's index changes. PrepareReportParameters fills report
 * fields either for every listed element or, for a single member, from the first element only.
 */
using System;
using System.Collections.Generic;
using BaseConnectionModule.BusinessObjects.Elements;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.BusinessObjects;
using BIMCommonUtils.ReportingServices;

namespace TrussConnectionModule.BusinessObjects.Elements
{
    /// <summary>
    /// Proxy class for element objects. Converts elements to view
    /// Applied proxy pattern
    /// </summary>
    [Serializable()]
    public class ElementProxy : Element
    {
        /// <summary>
        /// The wrapped elements. The getters assume at least one entry, H2 needs two and H3 needs
        /// three.
        /// </summary>
        protected List<Element> _elemements;

        /// <summary>
        /// Serializing contructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public ElementProxy(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base()
        {
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="elemements"></param>
        /// <param name="index"></param>
        public ElementProxy(List<Element> elemements, string index)
            : base(index)
        {
            // The list is kept by reference, not copied. Elements added to it later are reached by
            // the properties but are not subscribed to PropertyChanged.
            _elemements = elemements;
            foreach (Element e in elemements)
            {
                e.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ElementProxy_PropertyChanged);
            }
        }

        /// <summary>
        /// Forwards a child's change. For "ElementIndex" it first raises a name carrying the
        /// element's 1-based position, so the second element in the list yields "ElementIndex2",
        /// and then raises the plain name.
        /// </summary>
        void ElementProxy_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ElementIndex")
            {
                Element element = sender as Element;
                if (element != null)
                {
                    // An element that is not in the list gives -1 here, which turns into
                    // "ElementIndex0".
                    int positionInList = _elemements.IndexOf(element);
                    NotifyPropertyChanged("ElementIndex" + (positionInList + 1));
                }
            }
            NotifyPropertyChanged(e.PropertyName);
        }

        public override void SetDefaultValues()
        {
            foreach (Element e in _elemements)
            {
                e.SetDefaultValues();
            }
        }


        /// <summary>
        /// The getter reads the first element only. If the elements were given different widths
        /// directly, the proxy shows element 0's value until the next set overwrites them all.
        /// </summary>
        public override double B
        {
            get
            {
                return _elemements[0].B;
            }
            set
            {
                foreach (Element e in _elemements)
                {
                    e.B = value;
                }
            }
        }

        public double H
        {
            get
            {
                return _elemements[0].H;
            }
            set
            {
                foreach (Element e in _elemements)
                {
                    e.H = value;
                }
            }
        }

        /// <summary>
        /// Unlike H, which writes all elements, H1 to H3 each read and write one element by
        /// position.
        /// </summary>
        public double H1
        {
            get
            {
                return _elemements[0].H;
            }
            set
            {
                _elemements[0].H = value;
            }
        }

        public double H2
        {
            get
            {
                return _elemements[1].H;
            }
            set
            {
                _elemements[1].H = value;
            }
        }

        public double H3
        {
            get
            {
                return _elemements[2].H;
            }
            set
            {
                _elemements[2].H = value;
            }
        }


        /// <summary>
        /// L is an int, unlike the double section sizes, and a set copies the same length to every
        /// element.
        /// </summary>
        public override int L
        {
            get
            {
                return _elemements[0].L;
            }
            set
            {
                foreach (Element e in _elemements)
                {
                    e.L = value;
                }
            }
        }

        #region ITimberParamer Members

        public override double Rok
        {
            get
            {
                return _elemements[0].Rok;
            }
            set
            {
                foreach (Element e in _elemements)
                {
                    e.Rok = value;
                }
            }
        }

        #endregion ITimberParamer Members


        #region IParserParams Members

        public override string MaterialName
        {
            get
            {
                return (string)_elemements[0].MaterialName;
            }
            set
            {
                foreach (Element e in _elemements)
                {
                    e.MaterialName = (string)value;
                }
            }
        }
        #endregion IParserParams Members

        #region IParserParameRer Members

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Width and density come from the first element, through B and Rok.
            parser["BeamWidth"] = UnitsHelper.GetDisplay(B, S.ElementSectionUnit);
            parser["WoodDensCl"] = UnitsHelper.GetDisplay(Rok, S.WoodDensityUnit);

            int elementNumber = 1;
            // An index of "0" selects the combined layout, with fields numbered 1 to n per
            // element; any other index writes "Member" + index fields from the first element
            // alone. For three elements this gives Element1Kl through Element3Kl.
            if (_elementIndex == "0")
            {
                // The loop variable is typed TimberElement, so each listed element is cast on
                // every iteration and a non-timber element throws InvalidCastException.
                foreach (TimberElement e in _elemements)
                {
                    parser["Element" + elementNumber.ToString() + "Kl"] = UnitsHelper.GetDisplay(e.Kl, S.NoUnit);
                    parser["Element" + elementNumber.ToString() + "Kh"] = UnitsHelper.GetDisplay(e.Kh, S.NoUnit);
                    parser["Element" + elementNumber.ToString() + "BeamWidth"] = UnitsHelper.GetDisplay(e.H, S.ElementSectionUnit);
                    elementNumber++;
                }

                // The counter restarts so the second pass numbers its Material and Length fields
                // from 1 again, matching the first pass.
                elementNumber = 1;
                foreach (Element e in _elemements)
                {
                    // Indexing by elementNumber - 1 reaches the same element as e, since both
                    // follow list order.
                    parser["Element" + elementNumber.ToString() + "Material"] = _elemements[elementNumber - 1].MaterialName;
                    // L is an int and is cast to double for the display helper.
                    parser["Member" + elementNumber.ToString() + "Length"] = UnitsHelper.GetDisplay((double)e.L, S.NoUnitInt);
                    elementNumber++;
                }
            }
            else
            {
                // The as cast gives null for a non-timber element, so the following reads need the
                // first element to be a TimberElement.
                var memberMaterial = _elemements[0] as TimberElement;
                parser["Member" + _elementIndex + "Kl"] = UnitsHelper.GetDisplay(memberMaterial.Kl, S.NoUnit);
                parser["Member" + _elementIndex + "Kh"] = UnitsHelper.GetDisplay(memberMaterial.Kh, S.NoUnit);
                parser["Member" + _elementIndex + "Height"] = UnitsHelper.GetDisplay(memberMaterial.H, S.ElementSectionUnit);
                parser["Member" + _elementIndex + "Material"] = _elemements[0].MaterialName;
                parser["Member" + _elementIndex + "Length"] = UnitsHelper.GetDisplay((double)memberMaterial.L, S.NoUnitInt);
                parser["Member" + _elementIndex + "Width"] = UnitsHelper.GetDisplay(memberMaterial.B, S.ElementSectionUnit);
                parser["Member" + _elementIndex + "Density"] = UnitsHelper.GetDisplay(memberMaterial.Rok, S.WoodDensityUnit);
            }
        }

        #endregion
    }
}
