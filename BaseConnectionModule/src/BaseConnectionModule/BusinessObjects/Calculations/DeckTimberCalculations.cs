/*
 * Specializes the base connection calculator for deck timber, but every override here passes its
 * arguments unchanged to the BaseCalculations version, so its results match the base calculator's
 * exactly. Each override is the one place to change a step for this connection kind without
 * affecting other calculators.
 */
using BaseConnectionModule.Resources;
using System.Windows;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Results;

namespace BaseConnectionModule.BusinessObjects.Calculations
{
    /// <summary>
    /// Formula Deck Timber calculations
    /// </summary>
    public class DeckTimberCalculations : BaseCalculations
    {
        #region Calculation Groups Methods

        /// <summary>
        /// Calculate a
        /// </summary>
        /// <param name="data">Data</param>
        public override void CalculateA(ConnectionData data)
        {
            // Code added after this call sees the data as the base step leaves it, and code placed
            // before it sees the input as received.
            base.CalculateA(data);    
        }

        /// <summary>
        /// Calculate N
        /// </summary>
        /// <param name="data">Data</param>
        public override void CalculateN(ConnectionData data)
        {
            base.CalculateN(data);
        }

        #endregion        

        #region Overrided methods

        #region SetDefaultValueA

        /// <summary>
        /// Set Default Value of A parameter
        /// </summary>
        /// <param name="data">Data</param>
        public override void SetDefaultValueA(ConnectionData data)
        {
            // Any default set here after the base call would replace the one the base method
            // assigned.
            base.SetDefaultValueA(data);
        }

        #endregion

        #region SetDefaultValueN

        /// <summary>
        /// Set Default Value of N parameter
        /// </summary>
        /// <param name="data">Data</param>
        public override void SetDefaultValueN(ConnectionData data)
        {
            base.SetDefaultValueN(data);
        }

        #endregion

        #region Calculate Element 2 Results

        /// <summary>
        /// Calculate Element 2 Results
        /// </summary>
        /// <param name="data">Data</param>
        public override void CalculateEl2Results(ConnectionData data)
        {
            base.CalculateEl2Results(data);
        }

        #endregion

        #region Calculate Element 1 Results

        /// <summary>
        /// Calculate Element 1 Results
        /// </summary>
        /// <param name="data">Data</param>
        public override void CalculateEl1Results(ConnectionData data)
        {
            // Kept as a pure delegation, so element 1 is handled exactly like the base calculator.
            base.CalculateEl1Results(data);            
        }
        
        #endregion        

        #region Calculate common results

        /// <summary>
        /// Being protected, this is reachable only from within the calculator hierarchy, not by
        /// outside callers.
        /// </summary>
        protected override void CalculateCommonResults(ConnectionData data)
        {
            base.CalculateCommonResults(data);
        }

        #endregion

        protected override BaseCalculations.WytrzymaloscCharakterystyczna CalculateWytrzymaloscCharakterystyczna(BaseConnectionModule.BusinessObjects.Elements.Element element, double rhoE1, double rhoE2, double b1, BaseConnectionModule.BusinessObjects.Connectors.ConnectorType type, double angle)
        {
            // The base method builds the returned object holding fhik, fh0ik, fh_alpha_ik and
            // ki90. Since this method overrides a virtual member, base code calling it on this
            // class gets whatever is returned here.
            return base.CalculateWytrzymaloscCharakterystyczna(element, rhoE1, rhoE2, b1, type, angle);
        }

        #endregion
    }
}
