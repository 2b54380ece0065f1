/*
 * Web report parser for the angled continuous timber-timber connection. It passes the connection
 * data, template stream and temporary folder straight to CommonConnectionWebParser.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.ReportEngine;
using System.IO;
using System.Windows;

namespace BoltedConnectionModule.Report
{
    public class AngledContinousTimberTimberWebParser : CommonConnectionWebParser
    {
        public AngledContinousTimberTimberWebParser(ConnectionData connectionData, Stream reportStream, string applicationTempFolder)
            : base(connectionData, reportStream, applicationTempFolder)
        { 
        }

        /// <summary>
        /// Adds no conditions of its own beyond the base ones.
        /// </summary>
        protected override void PrepareConditions()
        {
            base.PrepareConditions();
        }
    }
}
