/*
 * Steel results for the bolted module, built by choosing which concrete result objects the base
 * class holds. The override fills the two element slots and the common slot. The parameterless
 * constructor then subscribes the change handler to the common results once the base constructor
 * has run.
 */
using System;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects;
using BIMCommonUtils;

namespace BoltedConnectionModule.BusinessObjects.Results
{
    [Serializable]
    public class BoltedSteelGeneralResults : SteelGeneralResults
    {
        /// <summary>
        /// Only element 1 gets bolted steel results. Element 2 stays a plain ElementResults, and
        /// the shared values use BoltedCommonResults.
        /// </summary>
        protected override void GenerateResultsObjects()
        {
            this._element1 = new BoltedSteelElementResults(Messages.RESULT_ELEMENT1);
            this._element2 = new ElementResults(Messages.RESULT_ELEMENT2);
            this._commonResults = new BoltedCommonResults();
        }
        public BoltedSteelGeneralResults(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// This relies on base() having already set _commonResults; if it were still null, the +=
        /// would throw.
        /// </summary>
        public BoltedSteelGeneralResults() : base() {
            this._commonResults.PropertyChanged +=
                new System.ComponentModel.PropertyChangedEventHandler(commonResults_PropertyChanged);
        }

        // ###################################################
        // ###################################################
        //                          EVENTS


        protected override void commonResults_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only forwards to the base handler. Changes in the bolted common results are handled
            // exactly as in the base class.
            base.commonResults_PropertyChanged(sender, e);
        }

    }
}
