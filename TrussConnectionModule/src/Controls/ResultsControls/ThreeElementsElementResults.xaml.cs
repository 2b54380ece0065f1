/*
 * Follows the same pattern as the four-element results, but for a three-element proxy: on each
 * data context change the first three panels get their labelled element results, while
 * Element4Result is left untouched.
 */
using System;

using TrussConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects.Results;

using BaseConnectionModule.CommonControls.ResultsControls;


namespace TrussConnectionModule.Controls.ResultsControls
{
    /// <summary>
    /// Results of a truss connection with three elements
    /// </summary>
    public class ThreeElementsElementResults : TrussElementsElementResults
    {
        /// <summary>
        /// ThreeElementsElementResults constructor
        /// </summary>
        public ThreeElementsElementResults()
        {
        }

        /// <summary>
        /// Updates graphics
        /// </summary>
        public override void BuildControl()
        {
            ThreeElementTrussResultsProxy proxy = this.DataContext as ThreeElementTrussResultsProxy;

            // A null proxy or zero component results skips the update, so the panels keep their
            // previous data context.
            if (proxy != null && proxy.ComponentResultsCount > 0)
            {
                // Clearing before reassigning forces a rebind even when the proxy returns the same
                // result object.
                Element1Result.DataContext = null;
                proxy.Element1Results.Index = "Element1";
                Element1Result.DataContext = proxy.Element1Results;

                Element2Result.DataContext = null;
                proxy.Element2Results.Index = "Element2";
                Element2Result.DataContext = proxy.Element2Results;

                Element3Result.DataContext = null;
                proxy.Element3Results.Index = "Element3";
                Element3Result.DataContext = proxy.Element3Results;
            }
        }
    }
}
