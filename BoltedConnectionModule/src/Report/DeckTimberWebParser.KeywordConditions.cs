/*
 * Adds two row-layout keyword conditions to those the common connection web parser already
 * registers, each evaluated by a static method.
 */
using System;
using BaseConnectionModule.PrintEngine;
using BaseConnectionModule.ReportEngine;

namespace BoltedConnectionModule.Report;

public class DeckTimberWebParser : CommonConnectionWebParser
{
    protected override void PrepareConditions()
    {
        // Calling the base first keeps the inherited conditions alongside the two added here.
        base.PrepareConditions();
        ParentElementConditions.Add(CustomReportKeyword.REPKEY_CON_NEW_ROW, new Func<bool>(DeckTimberWebReportKeywordEvaluator.IsNewElement));
        ParentElementConditions.Add(CustomReportKeyword.REPKEY_CON_NEW_TERMINAL, new Func<bool>(DeckTimberWebReportKeywordEvaluator.AreTerminalsInSeparateRow));
    }
}
