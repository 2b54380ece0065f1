/*
 * Holds four named ranges, A1 to A4, for one connector element and turns their changes into two
 * events of its own. AddEvents wires every range's PropertyChanged to Ax_PropertyChanged, which
 * raises AValueChanged for value edits and AMinMaxChanged for any other property change. IsValid
 * combines the ranges' own validity under the Validate and ValidateA3 switches.
 * PrepareReportParameters writes each range's value and limits into report keys prefixed with
 * ElementIndex. GetObjectData and the serialization constructor must use the same keys, and both
 * constructors end by calling AddEvents.
 */
using System;
using DALite;

using System.ComponentModel;
using System.Runtime.Serialization;

using BIMCommonUtils.ReportingServices;
using BIMCommonUtils.Converters.Units;

namespace BaseConnectionModule.BusinessObjects.Connectors
{
  [Serializable]
  public partial class ConnectorGeometry : Connector, ISerializable, IVerifyAble 
  {
      #region public events

      public delegate void AValueChangedEventHandler(object sender, string propertyName);
      /// <summary>
      /// Raised with the range's name, such as "A1", when that range's Value changes and
      /// EnableAxEvent is on.
      /// </summary>
      public event AValueChangedEventHandler AValueChanged;

      public delegate void AMinMaxChangedEventHandler(object sender, string propertyName);
      /// <summary>
      /// Raised with the range's name when any range property other than Value changes, whatever
      /// EnableAxEvent is set to.
      /// </summary>
      public event AMinMaxChangedEventHandler AMinMaxChanged;

      #endregion


      #region public properties



      private bool _MasterComponent;
      public bool MasterComponent { get { return _MasterComponent; } 
          set 
          { _MasterComponent = value;
          NotifyPropertyChanged("MasterComponent"); }
      }

      private Range _A1;
      public virtual Range A1
      {
          get { return _A1; }
          set  { _A1 = value; 
          NotifyPropertyChanged("A1");
          }
      }

      private Range _A2;
      public virtual Range A2
      {
          get { return _A2; }
          set 
          { _A2 = value; 
          NotifyPropertyChanged("A2");
          }
      }

      private Range _A3;
      public virtual Range A3
      {
          get { return _A3; }
          set 
          { _A3 = value; 
          NotifyPropertyChanged("A3");
          }
      }

      private Range _A4;
      public virtual Range A4
      {
          get { return _A4; }
          set 
          { _A4 = value;
          NotifyPropertyChanged("A4");
          }
      }

      private string _ElementIndex;
      /// <summary>
      /// Used as the prefix of every report key; unlike the other properties, setting it raises no
      /// change notification.
      /// </summary>
      public string ElementIndex {
          get { return _ElementIndex; }
          set {_ElementIndex = value; }
      }

      #endregion

      /// <summary>
      /// Chains to the two-argument constructor, so the element starts as not a master component.
      /// </summary>
      public ConnectorGeometry(string elementIndex):
          this(elementIndex, false)
      { 
          
      }

      public ConnectorGeometry(string elementIndex, bool masterComponent)
      {
          _ElementIndex = elementIndex;
          _MasterComponent = masterComponent;
          // Validation starts on, while _VALIDATEA3 keeps its field default of false, so a new
          // object leaves A3 out of IsValid.
          _VALIDATE = true;
          _A1 = new Range("A1");
          _A2 = new Range("A2");
          _A3 = new Range("A3");
          _A4 = new Range("A4");
          AddEvents();
      }

      /// <summary>
      /// Reads back the keys GetObjectData writes. _EnableAxEvent is not stored, so it comes back
      /// as true from its field initializer.
      /// </summary>
      public ConnectorGeometry(SerializationInfo info, StreamingContext context)
      {
          _ElementIndex = info.GetString("ElementIndex");
          _MasterComponent = info.GetBoolean("MasterComponent");
          _VALIDATEA3 = info.GetBoolean("ValidateA3");
          _VALIDATE = info.GetBoolean("Validate");
          _A1 = (Range)info.GetValue("A1", typeof(Range));
          _A2 = (Range)info.GetValue("A2", typeof(Range));
          _A3 = (Range)info.GetValue("A3", typeof(Range));
          _A4 = (Range)info.GetValue("A4", typeof(Range));
          // This must come after the ranges are assigned, because AddEvents subscribes to those
          // exact Range instances.
          AddEvents();
      }

      protected virtual void AddEvents()
      {
          A1.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
          A2.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
          A3.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
          A4.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
      }

      /// <summary>
      /// Write-only switch. It mutes only AValueChanged; AMinMaxChanged still fires while it is
      /// false.
      /// </summary>
      public bool EnableAxEvent {set { _EnableAxEvent=value;}
    }
      protected void Ax_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
          var a = sender as Range;

          // Every property name other than "Value" counts as a limit change, so this branch
          // returns before the EnableAxEvent check.
          if (e.PropertyName != "Value")
          {
              if (AMinMaxChanged != null)
                  AMinMaxChanged(this, a.RangeName);
              return;
          }

          if (!_EnableAxEvent)
              return;

          if (AValueChanged != null)
          {
              // Guards against a sender that is not a Range, for which the 'as' cast yields null.
              if (a != null)
                  AValueChanged(this, a.RangeName);
          }
      }


        public void SetDefaults()
        {
        }
      


        /// <summary>
        /// Writes twelve entries, a Max, Min and value key for each range. For example, with
        /// ElementIndex "E1", A2.MinValue goes to "E1.A2_Min.Metric" after conversion by
        /// UnitsHelper.GetDisplay with S.ElementSectionUnit.
        /// </summary>
        public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
      {
          parser[string.Format("{0}.A1_Max.Metric", this.ElementIndex)] = UnitsHelper.GetDisplay(A1.MaxValue, S.ElementSectionUnit).ToString();
          parser[string.Format("{0}.A1_Min.Metric", this.ElementIndex)] = UnitsHelper.GetDisplay(A1.MinValue, S.ElementSectionUnit).ToString();
          parser[string.Format("{0}.A1.Metric", this.ElementIndex)] = UnitsHelper.GetDisplay(A1.Value, S.ElementSectionUnit).ToString();

          parser[string.Format("{0}.A2_Max.Metric", this.ElementIndex)] = UnitsHelper.GetDisplay(A2.MaxValue, S.ElementSectionUnit).ToString();
          parser[string.Format("{0}.A2_Min.Metric", this.ElementIndex)] = UnitsHelper.GetDisplay(A2.MinValue, S.ElementSectionUnit).ToString();
          parser[string.Format("{0}.A2.Metric", this.ElementIndex)] = UnitsHelper.GetDisplay(A2.Value, S.ElementSectionUnit).ToString();

          parser[string.Format("{0}.A3_Max.Metric", this.ElementIndex)] = UnitsHelper.GetDisplay(A3.MaxValue, S.ElementSectionUnit).ToString();
          parser[string.Format("{0}.A3_Min.Metric", this.ElementIndex)] = UnitsHelper.GetDisplay(A3.MinValue, S.ElementSectionUnit).ToString();
          parser[string.Format("{0}.A3.Metric", this.ElementIndex)] = UnitsHelper.GetDisplay(A3.Value, S.ElementSectionUnit).ToString();

          parser[string.Format("{0}.A4_Max.Metric", this.ElementIndex)] = UnitsHelper.GetDisplay(A4.MaxValue, S.ElementSectionUnit).ToString();
          parser[string.Format("{0}.A4_Min.Metric", this.ElementIndex)] = UnitsHelper.GetDisplay(A4.MinValue, S.ElementSectionUnit).ToString();
          parser[string.Format("{0}.A4.Metric", this.ElementIndex)] = UnitsHelper.GetDisplay(A4.Value, S.ElementSectionUnit).ToString();
      }
      
      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
          // The base connector's data is added first, and this class's own keys follow it in the
          // same SerializationInfo.
          base.GetObjectData(info, context);

          info.AddValue("ElementIndex", ElementIndex);
          info.AddValue("MasterComponent", MasterComponent);
          info.AddValue("ValidateA3", ValidateA3);
          info.AddValue("Validate", Validate);

          // These names must match the "A1" to "A4" keys that the serialization constructor reads
          // with GetValue.
          BIMCommonUtils.Utils.Serialize(info, context, "A1", A1);
          BIMCommonUtils.Utils.Serialize(info, context, "A2", A2); 
          BIMCommonUtils.Utils.Serialize(info, context, "A3", A3);
          BIMCommonUtils.Utils.Serialize(info, context, "A4", A4);
      }

      public bool ValidateA3 { get { return _VALIDATEA3; } set { _VALIDATEA3 = value; this.NotifyPropertyChanged("ValidateA3"); } 
      }

      public bool Validate { get { return _VALIDATE; } set { _VALIDATE = value; this.NotifyPropertyChanged("Validate"); } }

      public virtual bool IsValid()
      {
          if (!Validate)
          {
              return true;
          }

          bool b;

          // The non-short-circuit & evaluates IsValid on every range. For example, if A3 is
          // invalid and ValidateA3 is false, the result is still true as long as A1, A2 and A4 are
          // valid.
          b = A1.IsValid & A2.IsValid & A4.IsValid;
          
          if (ValidateA3)
          {
              b &= A3.IsValid;
          }

          return b;
      }


        /// <summary>
        /// Starts true, so value events are delivered until EnableAxEvent is set to false.
        /// </summary>
        private bool _EnableAxEvent = true;
        private bool _VALIDATEA3=false;
        private bool _VALIDATE;
    }
}
