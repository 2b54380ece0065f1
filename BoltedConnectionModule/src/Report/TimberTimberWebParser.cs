/*
 * Provides a web report parser for timber-timber connections. It passes the connection data,
 * report stream and temporary folder straight to CommonConnectionWebParser, and its condition
 * preparation runs only the base version.
 */
namespace BoltedConnectionModule.Report {
    using BaseConnectionModule;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.ReportEngine;
    using System.IO;
    using System.Runtime.CompilerServices;
    
    
    public class TimberTimberWebParser : CommonConnectionWebParser {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimberTimberWebParser(ConnectionData connectionData, Stream reportStream, string applicationTempFolder) : 
                base(connectionData, reportStream, applicationTempFolder) {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PrepareConditions() {
            base.PrepareConditions();
        }
    }
}
