using BaseConnectionModule.BaseElements.UIBars;
using BaseConnectionModule.ViewerElements.Visualizator;
using BoltedConnectionModule.BusinessObjects;
using BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.Controls.Viewers;
using BoltedConnectionModule.Report;
using BaseConnectionModule.ReportEngine;
using System.Windows;

namespace BoltedConnectionModule.Report
{
    /// <summary>
    /// Reads html report template and depending on number connectors inside generates new text -> new html file will be returned
    /// </summary>
    public class AngledTimberTimberWebParser : CommonConnectionWebParser
    {
        /// <summary>
        /// Creates condition that will be put into conditional variables
        /// </summary>
        protected override void PrepareConditions()
        {
            // Adds no conditions of its own; the template is processed only with the conditions
            // from CommonConnectionWebParser.
            base.PrepareConditions();
        }
    }
}
