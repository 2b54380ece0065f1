/*
 * Shows the results of a four-element truss connection by giving each of the four inherited result
 * panels its element's result object, labelled by element. The base class calls BuildControl on
 * every data context change.
 */
using System;

using TrussConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects.Results;

using BaseConnectionModule.CommonControls.ResultsControls;

namespace TrussConnectionModule.Controls.ResultsControls
{
    /// <summary>
    /// Results of a truss connection with four elements
    /// </summary>
    public class FourElementsElementResults : TrussElementsElementResults
    {
        /// <summary>
        /// FourElementsElementResults constructor
        /// </summary>
        public FourElementsElementResults()
        {
        }

        /// <summary>
        /// Updates graphics
        /// </summary>
        public override void BuildControl()
        {
            // Any other data context type, including the three-element proxy, gives null here and
            // leaves the panels as they were.
            FourElementTrussResultsProxy proxy = this.DataContext as FourElementTrussResultsProxy;
         
            if (proxy != null && proxy.ComponentResultsCount > 0)
            {
                // Nulling first makes the next assignment a real change even if the same object
                // comes back, so the panel rebinds after Index is set.
                Element1Result.DataContext = null;
                proxy.Element1Results.Index = "Element1";
                Element1Result.DataContext = proxy.Element1Results;

                Element2Result.DataContext = null;
                proxy.Element2Results.Index = "Element2";
                Element2Result.DataContext = proxy.Element2Results;

                Element3Result.DataContext = null;
                proxy.Element3Results.Index = "Element3";
                Element3Result.DataContext = proxy.Element3Results;

                Element4Result.DataContext = null;
                proxy.Element4Results.Index = "Element4";
                Element4Result.DataContext = proxy.Element4Results;
            }
        }
            
        
    }
}
