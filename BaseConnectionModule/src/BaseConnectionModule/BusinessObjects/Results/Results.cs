/*
 * Holds the outcome of analysing one connection, built from a common part and two element parts.
 * The constructors create the parts through the virtual GenerateResultsObjects and then subscribe
 * to their PropertyChanged events. Any change in a part recomputes the utilisation ratio and sets
 * NosnoscLacznikow, which together with GeometryControl yields the overall Result. Only the two
 * element parts are serialized; the common part is always created fresh.
 */
using System;
using System.Linq;
using BaseConnectionModule.Enums;
using System.Runtime.Serialization;
using BIMCommonUtils.ReportingServices;
using System.ComponentModel;
using BIMCommonUtils;

namespace BaseConnectionModule.BusinessObjects.Results
{
    /// <summary>
    /// Ogólna klasa reprezentująca wysływ analizy dla danego węzła
    /// </summary>
    [Serializable]
    public class GeneralResults : NotifyObject, ISerializable, IWspolczynnikWytezenia
    {
        /// <summary>
        /// Wynik pomiarów
        /// </summary>
        protected CommonResults _commonResults;

        public CommonResults Common
        {
            get { return _commonResults; }
        }

        /// <summary>
        /// rezultaty dla elementu 1
        /// </summary>
        protected ElementResults _element1;

        public ElementResults Element1
        {
            get { return _element1; }
        }

        /// <summary>
        /// rezultaty dla elementu 2
        /// </summary>
        protected ElementResults _element2;

        public ElementResults Element2
        {
            get { return _element2; }
        }



        ConnectionResultEnum _geometryControl;
        ConnectionResultEnum _nosnoscLacznikow;
        /// <summary>
        /// Setting this also raises change notifications for Result and WspolczynnikWytezenia,
        /// because both depend on it.
        /// </summary>
        public virtual ConnectionResultEnum GeometryControl
        {
            get
            {
                return _geometryControl;
            }
            set
            {
                _geometryControl = value;
                //po to żeby wywolac event propert changed
                NotifyPropertyChanged("GeometryControl");
                NotifyPropertyChanged("Result");
                this.NotifyPropertyChanged("WspolczynnikWytezenia");
            }
        }
        public virtual ConnectionResultEnum NosnoscLacznikow
        {
            get
            {
                return _nosnoscLacznikow;
            }
            set
            {
                _nosnoscLacznikow = value;
                NotifyPropertyChanged("NosnoscLacznikow");
                NotifyPropertyChanged("Result");
                NotifyPropertyChanged("WspolczynnikWytezenia");
            }
        }
        /// <summary>
        /// Derived from the two flags. Both VERIFIED gives VERIFIED and both NA gives NA. Any mix
        /// gives NOT_VERIFIED, e.g. VERIFIED with NA.
        /// </summary>
        public virtual ConnectionResultEnum Result
        {
            get
            {
                if ((NosnoscLacznikow == ConnectionResultEnum.VERIFIED) && (GeometryControl == ConnectionResultEnum.VERIFIED))//jeżeli wszyskie wyniki są pozytywne informuj że analiza przeszła pozytywnie
                {
                    return ConnectionResultEnum.VERIFIED;
                }
                else if ((NosnoscLacznikow == ConnectionResultEnum.NA) && (GeometryControl == ConnectionResultEnum.NA))
                        return ConnectionResultEnum.NA;

                //w przecciwnym przypadku nie został spełniony warunek stanu granicznego
                return ConnectionResultEnum.NOT_VERIFIED;
            }
        }

        /// <summary>
        /// Always computed from the parts. The setter ignores its value and only raises the change
        /// notification.
        /// </summary>
        public virtual double WspolczynnikWytezenia
        {
            get
            {
                return GetWspolczynnikWytezenia();
            }
            set
            {
                this.NotifyPropertyChanged("WspolczynnikWytezenia");
            }
        }



        /// <summary>
        /// Creating the parts must come before subscribing, since AttachResultsEvents dereferences
        /// all three.
        /// </summary>
        public GeneralResults()
        {
            GenerateResultsObjects();
            AttachResultsEvents();
        }

        /// <summary>
        /// The parts are created first so the common part exists. The two element parts are then
        /// replaced by the stored ones.
        /// </summary>
        public GeneralResults(SerializationInfo info, StreamingContext context)
        {
            GenerateResultsObjects();
            _element1 = (ElementResults)info.GetValue("_element1", typeof(ElementResults));
            _element2 = (ElementResults)info.GetValue("_element2", typeof(ElementResults));
            // Subscribing after the replacement makes the handler listen to the deserialized
            // elements, not the discarded fresh ones.
            AttachResultsEvents();
        }

        /// <summary>
        /// A change in any result part re-evaluates the verdict of the connection.
        /// </summary>
        private void AttachResultsEvents()
        {
            _commonResults.PropertyChanged += commonResults_PropertyChanged;
            _element1.PropertyChanged += commonResults_PropertyChanged;
            _element2.PropertyChanged += commonResults_PropertyChanged;
        }

        /// <summary>
        /// Generuj pusty rezultat. Virutalna metoda nadpisywana przez implementacje pochodne
        /// </summary>
        protected virtual void GenerateResultsObjects()
        {
            _commonResults = new CommonResults();
            _element1 = new ElementResults("Element 1");
            _element2 = new ElementResults("Element 2");
        }

        /// <summary>
        /// Handles changes from all three parts and re-evaluates NosnoscLacznikow on every change.
        /// </summary>
        protected virtual void commonResults_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "" || e.PropertyName == "")
            {
                if (OnResultElementModified != null)
                    OnResultElementModified(sender, e.PropertyName);
            }

            // Assigning to the property raises the WspolczynnikWytezenia notification.
            WspolczynnikWytezenia = GetWspolczynnikWytezenia();

            // The connection counts as verified only when every part is valid and the ratio passes
            // CheckWspolczynnikWytezenia. Otherwise it is marked NOT_VERIFIED.
            if (Common.IsValid() && Element1.IsValid() && Element2.IsValid() && CheckWspolczynnikWytezenia(WspolczynnikWytezenia))
                NosnoscLacznikow = ConnectionResultEnum.VERIFIED;
            else
                NosnoscLacznikow = ConnectionResultEnum.NOT_VERIFIED;
        }

        /// <summary>
        /// A ratio above 1.0 fails, and so does one that ComplexEq treats as zero. For example,
        /// 0.85 and exactly 1.0 pass, while 1.02 fails.
        /// </summary>
        private bool CheckWspolczynnikWytezenia(double wsp)
        {
            if (wsp > 1.0 || ValueConversionUtils.ComplexEq(wsp, 0))
                return false;
            return true;
            
        }

        /// <summary>
        /// Raised from commonResults_PropertyChanged with the sender part and the changed property
        /// name.
        /// </summary>
        public event ResultElementModified OnResultElementModified;
        public delegate void ResultElementModified(object sender, string propertyName);

        /// <summary>
        /// Writes under the same keys the deserialization constructor reads; the common part is not
        /// written.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Utils.Serialize(info, context, "_element1", Element1);
            Utils.Serialize(info, context, "_element2", Element2);
        }

        /// <summary>
        /// Setting both flags goes through the setters, so listeners are notified of the
        /// NOT_VERIFIED verdict.
        /// </summary>
        public virtual void InvalidateResults()
        {
            this.GeometryControl = ConnectionResultEnum.NOT_VERIFIED;
            this.NosnoscLacznikow = ConnectionResultEnum.NOT_VERIFIED;
            this.Element1.InvalidateResults();
            this.Element2.InvalidateResults();
        }
        /// <summary>
        /// The governing ratio is the largest of the three parts. For example, 0.4, 0.9 and 0.7
        /// give 0.9.
        /// </summary>
        public virtual double GetWspolczynnikWytezenia()
        {
            double[] wspy = new double[3];
            wspy[0] = this.Common.GetWspolczynnikWytezenia();
            wspy[1] = this.Element1.GetWspolczynnikWytezenia();
            wspy[2] = this.Element2.GetWspolczynnikWytezenia();


            return wspy.Max();
        }
    }


    /// <summary>
    /// A steel variant whose first element part is a SteelElementResults.
    /// </summary>
    [Serializable]
    public class SteelGeneralResults : GeneralResults
    {

        /// <summary>
        /// Runs from the base constructor before the body of any SteelGeneralResults constructor.
        /// </summary>
        protected override void GenerateResultsObjects()
        {
            _commonResults = new CommonResults();
            _element1 = new SteelElementResults("Element 1");
            _element2 = new ElementResults("Element 2");
        }


        public SteelGeneralResults()
        {

        }

        /// <summary>
        /// The base constructor replaces the steel first element with the object stored under
        /// "_element1".
        /// </summary>
        public SteelGeneralResults(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Adds nothing to the base handling.
        /// </summary>
        protected override void commonResults_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.commonResults_PropertyChanged(sender, e);
        }
    }

}
