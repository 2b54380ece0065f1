/*
 * Presents several ConnectorGeneral objects as one connector, so a single edit applies to all of
 * them. Each property getter reads the first wrapped connector, and each setter writes the same
 * value to every wrapped connector. Validation, default values and report parameters are passed on
 * to each connector in list order. The constructor subscribes to each connector's PropertyChanged
 * event and re-raises it from the proxy, so listeners bound to the proxy see changes made in any
 * connector.
 */
using System;
using System.Collections.Generic;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.Converters;
using BaseConnectionModule.Enums;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils.Converters.Units;
using System.Runtime.Serialization;

namespace TrussConnectionModule.BusinessObjects.Connectors
{
    /// <summary>
    /// This class is used to represent connection for multiple chords.
    /// </summary>
    [Serializable]
    public class ConnectorGeneralProxy : ConnectorGeneral
    {
        /// <summary>
        /// Every getter reads element 0, so the list must hold at least one connector or reads
        /// throw ArgumentOutOfRangeException. The caller's list is kept by reference, so connectors
        /// the caller adds later are covered by setters but get no forwarding handler.
        /// </summary>
        protected List<ConnectorGeneral> generalCollection;
        private Range n1;
        private Range n2;
        private Range n;

        public List<ConnectorGeneral> GeneralCollection
        {
            get
            {
                return this.generalCollection;
            }
        }

        #region Serialization

        /// <summary>
        /// The order of this list also fixes the numbers in the report keys built by
        /// PrepareReportParameters.
        /// </summary>
        public ConnectorGeneralProxy(List<ConnectorGeneral> general)
        {
            this.generalCollection = general;

            foreach (var element in general)
            {
                element.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnNotifyPropertyChanged);
            }
        }

        /// <summary>
        /// The connector's property name is passed on unchanged, so a "T1" change in any connector
        /// reaches proxy listeners as "T1".
        /// </summary>
        void OnNotifyPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.NotifyPropertyChanged(e.PropertyName);
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only base state is written to info; the wrapped connectors are not added.
            base.GetObjectData(info, context);
        }

        public ConnectorGeneralProxy(SerializationInfo info, StreamingContext context) : base()
        { }
        #endregion
        #region Properties

        public override ConnectorWorkTypeEnum WorkType
        {
            get
            {
                // The first connector's value stands for the whole group; if the connectors
                // differ, the other values are not visible here.
                return this.generalCollection[0].WorkType;
            }
            set
            {
                // The value is written to each connector in list order, and the proxy then raises
                // its own notification.
                foreach (var element in this.generalCollection)
                {
                    element.WorkType = value;
                }
                this.NotifyPropertyChanged("WorkType");
            }
        }

        public override ConnectionSetTypeEnum SetType
        {
            get
            {
                return this.generalCollection[0].SetType;
            }
            set
            {
                foreach (var element in this.generalCollection)
                {
                    element.SetType = value;
                }
                this.NotifyPropertyChanged("MatReference");
            }
        }

        public override bool T1Modified
        {
            get { return this.generalCollection[0].T1Modified; }
            // These setters only push the flag to the connectors; the proxy raises no event of its
            // own here.
            set { foreach (var element in this.generalCollection)
                    element.T1Modified = value; }
        }

        public override bool T2Modified
        {
            get { return this.generalCollection[0].T2Modified; }
            set { foreach (var element in this.generalCollection)
                    element.T2Modified = value; }        
        }

        public override double? T1
        {
            get
            {
                return this.generalCollection[0].T1;
            }
            set
            {
                foreach (var element in this.generalCollection)
                {
                    element.T1 = value;
                }
                this.NotifyPropertyChanged("T1");
            }
        }

        public override double? T2
        {
            get
            {
                return this.generalCollection[0].T2;
            }
            set
            {
                foreach (var element in this.generalCollection)
                {
                    element.T2 = value;
                }
                this.NotifyPropertyChanged("T2");
            }
        }


        /// <summary>
        /// Every connector receives the same index, so all of them refer to the same element index
        /// afterwards.
        /// </summary>
        public override int? T1ElementIndex
        {
            get
            {
                return this.generalCollection[0].T1ElementIndex;
            }
            set
            {
                foreach (var element in this.generalCollection)
                {
                    element.T1ElementIndex = value;
                }
            }
        }

        public override int? T2ElementIndex
        {
            get
            {
                return this.generalCollection[0].T2ElementIndex;
            }
            set
            {
                foreach (var element in this.generalCollection)
                {
                    element.T2ElementIndex = value;
                }
            }
        }

        public override bool TSwitched
        {
            get
            {
                return this.generalCollection[0].TSwitched;
            }
            set
            {
                foreach (var element in this.generalCollection)
                {
                    element.TSwitched = value;
                }
                this.NotifyPropertyChanged("TSwitched");
            }
        }


        #endregion

        #region Methods

        public override bool IsValid()
        {
            bool valid = true;
            // The &= operator, unlike &&, still calls IsValid on the remaining connectors after
            // one fails. The result is true only if every connector passes, and it is true for an
            // empty list.
            foreach (var element in this.generalCollection)
            {
                valid &= element.IsValid();
            }
            return valid;
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Numbering starts at 1 and grows by one per connector. With two connectors, the first
            // fills {N1Max1} through {N2Va1} and the second fills {N1Max2} through {N2Va2}.
            int index = 1;
            // Base keys are filled before the per-connector keys are added.
            base.PrepareReportParameters(parser, paramer);

            foreach (var element in this.generalCollection)
            {
                // Every value is formatted with the proxy's settings (S), not each connector's own.
                parser["{N1Max" + index.ToString() + "}"] = UnitsHelper.GetDisplay(element.N1.MaxValue, this.S.NoUnitInt).ToString();
                parser["{N1Min" + index.ToString() + "}"] = UnitsHelper.GetDisplay(element.N1.MinValue, this.S.NoUnitInt).ToString();
                parser["{N1Va" + index.ToString() + "}"] = UnitsHelper.GetDisplay(element.N1.Value, this.S.NoUnitInt).ToString();

                // For N, only the minimum and the value are written per connector.
                parser["{NMin" + index.ToString() + "}"] = UnitsHelper.GetDisplay(element.N.MinValue, this.S.NoUnitInt).ToString();
                parser["{NVa" + index.ToString() + "}"] = UnitsHelper.GetDisplay(element.N.Value, this.S.NoUnitInt).ToString();

                parser["{N2Max" + index.ToString() + "}"] = UnitsHelper.GetDisplay(element.N2.MaxValue, this.S.NoUnitInt).ToString();
                parser["{N2Min" + index.ToString() + "}"] = UnitsHelper.GetDisplay(element.N2.MinValue, this.S.NoUnitInt).ToString();
                parser["{N2Va" + index.ToString() + "}"] = UnitsHelper.GetDisplay(element.N2.Value, this.S.NoUnitInt).ToString();

                index++;
            }
        }

        public override void SetDefaultValues()
        {
            // Defaults are reset in each wrapped connector only; base.SetDefaultValues is not
            // called for the proxy itself.
            foreach (var element in this.generalCollection)
            {
                element.SetDefaultValues();
            }
        }

        #endregion
    }

}
