/*
 * Fills an RTF report template, embedded in the executing assembly, for a connection of two timber
 * elements. The constructor loads the template into the inherited document and builds a note list
 * from the work type, the element materials and six check results. It then calls AnalizeDocument,
 * BindParameters and ProcessTemplate in that order.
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
  public class DeckTimberParser : CommonConnectionParser
  {
    
    public override void PrepareTable(Table table)
    {
    }

    public DeckTimberParser(string parameterPath, DeckTimberData data)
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
      // Needs at least two elements; an element that is not a BaseTimberElement becomes null here,
      // and its material note is skipped.
      BaseTimberElement firstElement = data.Elements[0] as BaseTimberElement;
      BaseTimberElement secondElement = data.Elements[1] as BaseTimberElement;
      // TSwitched swaps which element counts as first and which as second for the material notes.
      if (data.ConnectionGeneral.TSwitched)
      {
        firstElement = data.Elements[1] as BaseTimberElement;
        secondElement = data.Elements[0] as BaseTimberElement;
      }
      if (firstElement != null && firstElement.MaterialCategory != TimberMaterialEnum.Wood)
        notes.Add("");
      if (secondElement != null && secondElement.MaterialCategory != TimberMaterialEnum.Wood)
        notes.Add("");
      // Each of the six check results is passed with the shared note list before AnalizeDocument
      // reads it.
      AddVerificationRule(notes, data.Results.Common.ObciazeniePodKatemDoWlokien, "", "");
      AddVerificationRule(notes, data.Results.Common.ObciazenieWzdlozWlokien, "", "");
      AddVerificationRule(notes, data.Results.Element1.stretchCapacityResult.Result, "", "");
      AddVerificationRule(notes, data.Results.Element1.shearCapacityResult.Result, "", "");
      AddVerificationRule(notes, data.Results.Element2.stretchCapacityResult.Result, "", "");
      AddVerificationRule(notes, data.Results.Element2.shearCapacityResult.Result, "", "");
      AnalizeDocument(notes);
      // Calls the base directly; the override below only forwards there anyway.
      base.BindParameters(data);
      ProcessTemplate();
    }

    protected override void BindParameters(ConnectionData data)
    {
      base.BindParameters(data);
    }
  }
}
