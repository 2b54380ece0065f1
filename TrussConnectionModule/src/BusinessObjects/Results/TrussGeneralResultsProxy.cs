/*
 * Combines several GeneralResults into one object. The constructor keeps the given list and
 * subscribes to each item's PropertyChanged, relaying every change under the same property name.
 * GeometryControl and NosnoscLacznikow are recomputed from that list on every get. SetResults
 * hands per-element and common results to the proxies made by GenerateResultsObjects.
 * GetWspolczynnikWytezenia lifts the base ratio when NosnoscLacznikow fails.
 */
using System;
using System.Collections.Generic;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects;
using System.Runtime.Serialization;
using System.ComponentModel;
using BaseConnectionModule.Enums;

namespace TrussConnectionModule.BusinessObjects.Results
{
    [Serializable]
    public class TrussGeneralResultsProxy
        : GeneralResults
    {
        #region Constructors

        
        /// <summary>
        /// Refers to the caller's list object rather than a copy. Items added to it later are
        /// counted by the getters, but their changes are not relayed because only the items present
        /// at construction are subscribed.
        /// </summary>
        protected List<GeneralResults> ResultsCollection;

        public TrussGeneralResultsProxy(List<GeneralResults> results)
        {
            ResultsCollection = new List<GeneralResults>();

            ResultsCollection = results;

            // A null list throws here, and a null item throws when subscribing.
            foreach (GeneralResults result in results)
            {
                result.PropertyChanged += new PropertyChangedEventHandler(ResultChanged);
            }
        }

        /// <summary>
        /// Only base state is written. ResultsCollection is not saved, and the deserializing
        /// constructor starts with an empty list. After deserialization both aggregated getters
        /// return VERIFIED and no child changes are relayed.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public TrussGeneralResultsProxy(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ResultsCollection = new List<GeneralResults>();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Re-raises a child's change on this object with the child's property name, so listeners
        /// on the aggregate see it.
        /// </summary>
        void ResultChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(e.PropertyName);
        }

        #endregion

        protected override void GenerateResultsObjects()
        {
                _commonResults = new CommonResultsProxy();
                _element1 = new FourElementTrussResultsProxy();
                _element2 = new EmptyResultsObject();
        }

        /// <summary>
        /// Each list is passed on only when the matching proxy has the expected type. If the
        /// as-cast yields null, those results are dropped without an error. With the
        /// FourElementTrussResultsProxy created here, that depends on whether it is a
        /// ThreeElementTrussResultsProxy.
        /// </summary>
        public void SetResults(List<ElementResults> results1, List<ElementResults> results2, 
            List<CommonResults> commonResults)
        {
            CommonResultsProxy cResult = _commonResults as CommonResultsProxy;
            if (cResult != null)
            {
                cResult.SetResults(commonResults);
            }

                ThreeElementTrussResultsProxy thrResult = _element1 as ThreeElementTrussResultsProxy;
                if (thrResult != null)
                {
                    thrResult.SetResults(results1, results2);
                }
        }

        public override ConnectionResultEnum GeometryControl
        {
            get 
            {
                // Starts as VERIFIED and only turns NOT_VERIFIED if some part is NOT_VERIFIED. An empty collection
                // gives VERIFIED.
                ConnectionResultEnum result = ConnectionResultEnum.VERIFIED;
                foreach (GeneralResults generalResult in ResultsCollection)
                {
                    if (generalResult.GeometryControl == ConnectionResultEnum.NOT_VERIFIED)
                    {
                        result= ConnectionResultEnum.NOT_VERIFIED;
                    }
                }
                return result;
            }
            // The assigned value is not stored, because the getter always recomputes from
            // ResultsCollection. Setting only raises a ConnectionModules change notice.
            set 
            {
                this.NotifyPropertyChanged("ConnectionModules");
            }
        }

        public override ConnectionResultEnum NosnoscLacznikow
        {
            get 
            {
                // Same rule as GeometryControl: one NOT_VERIFIED item makes the result
                // NOT_VERIFIED, and an empty list gives VERIFIED.
                ConnectionResultEnum result = ConnectionResultEnum.VERIFIED;
                foreach (GeneralResults generalResult in ResultsCollection)
                {
                    if (generalResult.NosnoscLacznikow == ConnectionResultEnum.NOT_VERIFIED)
                    {
                        result = ConnectionResultEnum.NOT_VERIFIED;
                    }
                }

                return result;
            }
            set 
            {
                this.NotifyPropertyChanged("ConnectionModules");
            }
        }

        public override double GetWspolczynnikWytezenia()
        {
            var result = 0.0;

                result = base.GetWspolczynnikWytezenia();

            // Example: a base ratio of 0.95 with one NOT_VERIFIED item returns 1.02, so a failed
            // check never reports a ratio below 1. A ratio of 1.4 stays 1.4.
            if (NosnoscLacznikow == ConnectionResultEnum.NOT_VERIFIED)
            {
                if (result < 1)
                {
                    result = 1.02;
                }
            }

            return result;
        }
    }
}
