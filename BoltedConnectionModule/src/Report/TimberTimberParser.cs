/*
 * Builds a timber-to-timber connection report by loading an RTF template from an embedded resource
 * into the inherited document and picking two named template sections from the connection data.
 * The constructor then fills the template with that data, so template loading, section analysis,
 * parameter binding and template processing run in that fixed order.
 */
using System;
using System.Reflection;
using System.IO;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Enums;
using BaseConnectionModule.ReportEngine;
using BIMCommonUtils;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Documents;

namespace BoltedConnectionModule.Report
{
    public class TimberTimberParser : CommonConnectionParser
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TimberTimberParser(String parameterPath, TimberTimberData data)
        {
            Stream modelStream = Utils.GetResourceStream(Assembly.GetExecutingAssembly(), parameterPath);

            try
            {
                TextRange textRange = new TextRange(document.ContentStart, document.ContentEnd);
                textRange.Load(modelStream, DataFormats.Rtf);
            }
            finally
            {
                // Runs in finally so the resource stream is released even when loading the RTF
                // fails.
                if (modelStream != null) modelStream.Dispose();
            }

            List<string> sections = new List<string>();
            // Work type DWUCIETE selects the frame section; every other work type gets the bolted
            // heading.
            if (data.ConnectionGeneral.WorkType == ConnectorWorkTypeEnum.DWUCIETE)
                sections.Add("TimberFrameConnection");
            else
                sections.Add("Bolted Timber To Timber Connection");

            TimberElement element = data.Elements[0] as TimberElement;
            // Only an L value of exactly 1 selects the single-member section.
            if (element.L == 1)
                sections.Add("SingleMemberSection");
            else
                sections.Add("MultipleMemberSection");

            AnalizeDocument(sections);

            BindParameters(data);
            ProcessTemplate();
        }

        protected override void BindParameters(ConnectionData data)
        {
            base.BindParameters(data);
        }

        /// <summary>
        /// Empty override, so tables are left unchanged.
        /// </summary>
        public override void PrepareTable(Table table)
        {
        }
    }
}
