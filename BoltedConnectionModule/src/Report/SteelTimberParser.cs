/*
 * Fills an RTF report template, embedded in the executing assembly, for a steel-to-timber
 * connection. The constructor loads the template and builds two note entries from the work type
 * and the first element's L value. It then calls AnalizeDocument, BindParameters and
 * ProcessTemplate in that order.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Enums;
using BaseConnectionModule.ReportEngine;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Documents;
using System.Windows.Forms;

namespace BoltedConnectionModule.Report
{
  public class SteelTimberParser : CommonConnectionParser
  {
    
    public override void PrepareTable(Table table)
    {
    }

    public SteelTimberParser(string parameterPath, SteelTimberData data)
    {
      using (Stream stream = BIMCommonUtils.Utils.GetResourceStream(Assembly.GetExecutingAssembly(), parameterPath))
      {
        new TextRange(document.ContentStart, document.ContentEnd).Load(stream, DataFormats.Rtf);
      }
      List<string> notes = new List<string>();
      if (data.ConnectionGeneral.WorkType == ConnectorWorkTypeEnum.JEDNOCIETE)
        notes.Add("");
      else
        notes.Add("");
      // Elements[0] is read as the steel element; an L equal to 1 selects the first note entry,
      // and any other value selects the second.
      SteelElement steelElement = data.Elements[0] as SteelElement;
      if (steelElement.L == 1)
        notes.Add("");
      else
        notes.Add("");
      AnalizeDocument(notes);
      base.BindParameters(data);
      ProcessTemplate();
    }

    protected override void BindParameters(ConnectionData data)
    {
      base.BindParameters(data);
    }
  }
}
