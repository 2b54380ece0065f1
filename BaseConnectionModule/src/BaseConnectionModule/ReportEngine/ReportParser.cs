/*
 * Fills a WPF FlowDocument report template held in the document field. AnalizeDocument walks the
 * document's blocks, descending into spans and table cells. It drops blocks, cells, rows and row
 * groups whose runs start with a filter string, and it records each run whose text matches a tag
 * pattern in three dictionaries keyed by the matched text. Callers then pass values through the
 * string indexer, SetImage and SetUIElement; keys not recorded are ignored, so analysis has to
 * come first. ProcessTemplate applies the values in three passes and returns the same document
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseConnectionModule.ReportEngine.Implementation;
using System.Windows.Documents;
using System.Windows;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Threading;
using BaseConnectionModule.ReportEngine;

namespace BaseConnectionModule.ReportEngine
{
    public class ReportParser : BIMCommonUtils.ReportingServices.IParserParameters
    {
        protected const int FontSize = 9;

        #region fields
        protected string documentContent = string.Empty;
        protected string TemplateName = string.Empty;

        #region dictionaries

        /// <summary>
        /// Maps each matched tag text to every run containing it, across all four tag patterns. The
        /// indexer writes the replacement text to all of these runs.
        /// </summary>
        internal Dictionary<string, List<MarkedParagraph>> markerTags = new Dictionary<string, List<MarkedParagraph>>();
        /// <summary>
        /// Keyed by image tag text; a repeated tag is skipped in CollectImageTag, so only the
        /// first run is kept.
        /// </summary>
        internal Dictionary<string, UIElementInline> UIElements = new Dictionary<string, UIElementInline>();
        /// <summary>
        /// Keyed by UI tag text. A repeated tag makes Dictionary.Add throw inside
        /// CollectUIElementTag, so only the first run is kept.
        /// </summary>
        internal Dictionary<string, UIElementControl> UIElementsCntrls = new Dictionary<string, UIElementControl>();

        #endregion

        #region regexp's

        protected Regex markerTagRegex = new Regex("MARKER_TAG_PATTERN");
        protected Regex imageTagRegex = new Regex("IMAGE_TAG_PATTERN");
        protected Regex uiTagRex = new Regex("UI_TAG_PATTERN");
        protected Regex cndTagRex = new Regex("CND_TAG_PATTERN");

        #endregion

        #region document

        protected FlowDocument document = new FlowDocument();
        protected List<Guid> lGuid = new List<Guid>();

        #endregion

        /// <summary>
        /// Counts tables as Analize meets them, nested tables included. Only cells of the first
        /// table get the gray, borderless look. The counter is reset by ProcessTemplate, not by
        /// AnalizeDocument.
        /// </summary>
        protected int tablesCount;

        protected Style singleStyle;
        protected Style cellStyle;
        protected Style parStyle;
        protected Style zoneCellStyle;

        protected string precision = string.Empty;

        #endregion fields

        /// <summary>
        /// Formats a nullable double for report cells. Null gives an empty string, and infinity or
        /// NaN gives "-". Any other value is formatted with the given .NET format string if there
        /// is one; for example, 3.14159 with "F2" gives "3.14" in a culture that uses a dot as the
        /// decimal separator.
        /// </summary>
        public static string DoubleConverse(double? d, string precision)
        {
            var nullStr = "-";

            if (d.HasValue)
                if (Double.IsInfinity(d.Value) || Double.IsNaN(d.Value))
                    return nullStr;
                else if (!string.IsNullOrEmpty(precision))
                    return d.Value.ToString(precision);
                else
                    return d.Value.ToString();

            return string.Empty;
        }

        #region set parameters
        /// <summary>
        /// Hook for derived parsers; it does nothing here.
        /// </summary>
        public virtual void PrepareTable(Table table)
        {
        }

        /// <summary>
        /// Only tags collected during analysis can receive an image; unknown keys are ignored
        /// without error.
        /// </summary>
        public void SetImage(string key, Image image, double size)
        {
            if (UIElements.Keys.Contains(key))
            {
                UIElements[key].Image = image;
                UIElements[key].Size = size;
            }
        }

        /// <summary>
        /// As with SetImage, unknown keys are dropped. The control is placed only when
        /// ProcessTemplate runs.
        /// </summary>
        public void SetUIElement(string key, UIElement control)
        {
            if (UIElementsCntrls.ContainsKey(key))
            {
                UIElementsCntrls[key].Element = control;
            }
        }
        #endregion

        #region fill dictionaries with data
        /// <summary>
        /// Creates the list the first time a key is seen, so every key maps to a non-empty list in
        /// encounter order.
        /// </summary>
        private void AddToDictionary(string key, MarkedParagraph paragraph)
        {
            if (!markerTags.Keys.Contains(key))
            {
                markerTags[key] = new List<MarkedParagraph>();
                markerTags[key].Add(paragraph);

                return;
            }

            markerTags[key].Add(paragraph);
        }

        /// <summary>
        /// Records matches of all four patterns, not only marker tags, so image and UI tags also
        /// get text replacement entries. A run containing both the marker keyword and a condition
        /// keyword passes through here twice, so it is listed twice. Any exception silently ends
        /// the scan of this run.
        /// </summary>
        protected void CollectMarkerTag(Run runWithMarker)
        {
            try
            {
                foreach (Match m in markerTagRegex.Matches(runWithMarker.Text))
                {
                    AddToDictionary(m.Value, new MarkedParagraph(m.Value, m.Value, runWithMarker));
                }

                foreach (Match m in cndTagRex.Matches(runWithMarker.Text))
                {
                    AddToDictionary(m.Value, new MarkedParagraph(m.Value, m.Value, runWithMarker));
                }

                foreach (Match m in imageTagRegex.Matches(runWithMarker.Text))
                {
                    AddToDictionary(m.Value, new MarkedParagraph(m.Value, m.Value, runWithMarker));
                }

                foreach (Match m in uiTagRex.Matches(runWithMarker.Text))
                {
                    AddToDictionary(m.Value, new MarkedParagraph(m.Value, m.Value, runWithMarker));
                }
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// The regex decides which text becomes the key. The caller's Contains test decides whether
        /// the run is scanned at all.
        /// </summary>
        protected void CollectImageTag(Run runWithImage)
        {
            var matches = imageTagRegex.Matches(runWithImage.Text);

            foreach (Match m in matches)
            {
                if (!UIElements.ContainsKey(m.Value))
                    UIElements.Add(m.Value, new UIElementInline(runWithImage));
            }
        }

        protected void CollectUIElementTag(Run runWithMarker)
        {
            try
            {
                foreach (Match m in uiTagRex.Matches(runWithMarker.Text))
                {
                    // Add throws on a repeated tag, and the catch then also skips the remaining
                    // matches in this run.
                    UIElementsCntrls.Add(m.Value, new UIElementControl(runWithMarker));
                }
            }
            catch (Exception ex)
            {

            }
        }

        #endregion

        #region document generation and analysis

        /// <summary>
        /// Runs three passes, each in its own try, so a failure stops only the rest of that pass.
        /// First controls replace their runs, then marker text is rewritten, then images replace
        /// their runs. Calling it again leaves already swapped runs alone, because their wrappers
        /// clear the run or the image after use.
        /// </summary>
        public FlowDocument ProcessTemplate()
        {
            // After this reset, a following AnalizeDocument treats the next table it meets as the
            // first one.
            tablesCount = 0;

            try
            {
                foreach (string key in UIElementsCntrls.Keys)
                    UIElementsCntrls[key].InsertControl();
            }
            catch (Exception ex) { }

            try
            {
                foreach (string key in markerTags.Keys)
                    foreach (MarkedParagraph p in markerTags[key])
                        p.ReplaceMarker();
            }
            catch (Exception ex) { }

            try
            {
                foreach (string key in UIElements.Keys)
                    UIElements[key].InsertImage();
            }
            catch (Exception ex) { }

            return document;
        }

        protected Paragraph GetParagraph(DependencyObject dep)
        {
            if (dep is Paragraph) return dep as Paragraph;
            if (dep is TextElement) return GetParagraph((dep as TextElement).Parent);

            return null;
        }

        /// <summary>
        /// Recognises only the exact chain Run, Span, Paragraph, TableCell, TableRow. A run placed
        /// directly in the paragraph, or any other nesting, gives null.
        /// </summary>
        protected TableRow GetTableRow(Run run)
        {

            if (run.Parent is Span)
            {
                Span s = run.Parent as Span;
                if (s.Parent is Paragraph)
                {
                    Paragraph p = s.Parent as Paragraph;
                    if (p.Parent is TableCell)
                    {
                        TableCell c = p.Parent as TableCell;
                        return c.Parent as TableRow;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true when any run here, or in a nested span, starts with a filter; this tells
        /// the caller to drop the enclosing block. Scanning continues after a match, so tags in a
        /// block that will be dropped are still recorded. Inlines other than Run and Span are
        /// skipped.
        /// </summary>
        protected bool ProcessInLineCollection(InlineCollection inlineCollection, List<string> filters)
        {
            bool needToRemove = false;

            foreach (Inline inline in inlineCollection)
            {
                #region inline is Run

                if (inline is Run)
                {
                    Run curRun = inline as Run;

                    // Uses StartsWith, not Contains: with the filter "A", a run starting "AB"
                    // marks the block but one starting "BA" does not. StartsWith(string) compares
                    // using the current culture.
                    foreach (string filter in filters)
                        if (curRun.Text.StartsWith(filter))
                            needToRemove = true;

                    if (curRun.Text.Contains(ConstantKeyWords.Marker))
                        CollectMarkerTag(curRun);

                    // Condition tags share the marker list, so their text is replaced the same way
                    // as marker text.
                    if (
                        curRun.Text.Contains(ConstantKeyWords.CndForSheet) ||
                        curRun.Text.Contains(ConstantKeyWords.CndForAllSheets) ||
                        curRun.Text.Contains(ConstantKeyWords.CndForZone)
                        )
                        CollectMarkerTag(curRun);

                    if (curRun.Text.Contains(ConstantKeyWords.Image))
                        CollectImageTag(curRun);

                    if (curRun.Text.Contains(ConstantKeyWords.UIElement))
                        CollectUIElementTag(curRun);
                }

                #endregion

                #region inline is Span -- we should recursively walk through blocks

                else if (inline is Span)
                {
                    Span curSpan = inline as Span;
                    // OR-ing keeps a match found in an earlier span from being overwritten by a
                    // later result.
                    needToRemove |= ProcessInLineCollection(curSpan.Inlines, filters);
                }

                #endregion
            }

            return needToRemove;
        }

        /// <summary>
        /// Only top-level blocks are removed here. Cells, rows and row groups inside tables are
        /// pruned within Analize.
        /// </summary>
        protected void AnalizeDocument(List<string> filters)
        {
            #region we should remove unneeded tags and control elements and save tags/control elements info

            // Iterates over a copy and removes afterwards, because changing document.Blocks while
            // enumerating it throws.
            List<Block> blocks = new List<Block>(document.Blocks);
            List<Block> removingList = new List<Block>();

            foreach (Block block in blocks)
            {
                if (Analize(block, filters))
                    removingList.Add(block);
            }

            foreach (Block block in removingList)
            {
                blocks.Remove(block);
                document.Blocks.Remove(block);
            }

            #endregion
        }

        /// <summary>
        /// A paragraph reports whether it should be dropped. A table prunes itself and always
        /// reports false, so its parent never removes it, even when all its row groups are gone.
        /// Other block kinds are not searched and return false.
        /// </summary>
        protected bool Analize(Block block, List<string> filters)
        {
            bool needToRemove = false;

            if (block is Paragraph)
            {
                Paragraph paragraph = block as Paragraph;
                needToRemove |= ProcessInLineCollection(paragraph.Inlines, filters);
            }
            else if (block is Table)
            {
                ++tablesCount;
                Table t = block as Table;

                List<TableRowGroup> rowGroupRemovingList = new List<TableRowGroup>();

                foreach (TableRowGroup rowGroup in t.RowGroups)
                {
                    var rowsRemovingList = new List<TableRow>();

                    foreach (TableRow r in rowGroup.Rows)
                    {
                        needToRemove = false;
                        var cellsRemovingList = new List<TableCell>();

                        foreach (TableCell c in r.Cells)
                        {
                            // tablesCount is 1 only until another table is met. A nested table
                            // increments the count while its cell is analysed, so the parent
                            // table's remaining cells are no longer styled.
                            if (tablesCount == 1)
                            {
                                c.BorderThickness = new Thickness(0.0);
                                c.Background = Brushes.LightGray;
                            }

                            // Reset for each cell; any matching block of the cell causes the
                            // cell to be dropped.
                            needToRemove = false;
                            foreach (Block b in c.Blocks)
                                needToRemove |= Analize(b, filters);

                            if (needToRemove)
                                cellsRemovingList.Add(c);
                        }

                        // In a row of three cells where one or two match, only the matching cells
                        // are removed; if all three match, the whole row goes. A row with no cells
                        // compares 0 with 0 and is dropped too.
                        if (cellsRemovingList.Count == r.Cells.Count)
                            rowsRemovingList.Add(r);
                        else
                            foreach (TableCell c in cellsRemovingList)
                                r.Cells.Remove(c);
                    }

                    // The same rule applies one level up: a row group with no rows, or one whose
                    // rows were all marked, is removed.
                    if (rowGroup.Rows.Count == rowsRemovingList.Count)
                        rowGroupRemovingList.Add(rowGroup);
                    else
                        foreach (TableRow r in rowsRemovingList)
                            rowGroup.Rows.Remove(r);
                }

                foreach (TableRowGroup rowGroup in rowGroupRemovingList)
                    t.RowGroups.Remove(rowGroup);

                needToRemove = false;
            }

            return needToRemove;
        }
        #endregion

        #region Styles
        /// <summary>
        /// Each style is built on first access, and the same instance is returned on every later
        /// access, so any change to it affects every user.
        /// </summary>
        public Style SinglePar
        {

            get
            {
                if (singleStyle == null)
                {
                    singleStyle = new Style();
                    var setter = new Setter(
                               Paragraph.FontFamilyProperty,
                               new FontFamily("Times New Roman")
                           );
                    singleStyle.Setters.Add(setter);
                }

                return singleStyle;
            }
        }
        public Style ParStyle
        {
            get
            {
                if (parStyle == null)
                {
                    parStyle = new Style();
                    Setter fontFam =
                        new Setter(
                            Paragraph.FontFamilyProperty,
                            new FontFamily("Times New Roman")
                        );
                    Setter signWeight =
                        new Setter(
                            Paragraph.FontWeightProperty,
                            FontWeights.Normal);

                    Setter text_alig =
                        new Setter(
                            Paragraph.TextAlignmentProperty,
                            TextAlignment.Center);
                    Setter tblBorderLess =
                        new Setter(
                            Paragraph.BorderThicknessProperty,
                            new Thickness(0));

                    // FontSize is an int, and parsing its text yields the double 9.0. A double is
                    // needed here because WPF rejects an int value for a double-typed property.
                    Setter fontSize =
                            new Setter(
                                Paragraph.FontSizeProperty,
                                Double.Parse(FontSize.ToString()));

                    parStyle.Setters.Add(signWeight);
                    parStyle.Setters.Add(text_alig);
                    parStyle.Setters.Add(tblBorderLess);
                    parStyle.Setters.Add(fontFam);
                    // Goes through the property getter, which now returns the field assigned
                    // above, so the setter lands on the same style.
                    ParStyle.Setters.Add(fontSize);
                }
                return parStyle;
            }
        }
        public Style ZoneCellStyle
        {
            get
            {
                if (zoneCellStyle == null)
                {
                    zoneCellStyle = new Style();

                    Setter zoneBorderThickness = new Setter(TableCell.BorderThicknessProperty, new Thickness(0.5));
                    Setter zoneBorderBrush = new Setter(TableCell.BorderBrushProperty, Brushes.Black);
                    // Integer division: 9 / 3 is 3, giving a uniform padding of 3. A FontSize of
                    // 10 would still give 3.
                    Setter zoneCellPadding = new Setter(TableCell.PaddingProperty, new Thickness(FontSize / 3));
                    Setter zoneBackground = new Setter(TableCell.BackgroundProperty, Brushes.BlanchedAlmond);
                    Setter zoneCellAligment = new Setter(TableCell.TextAlignmentProperty, TextAlignment.Center);
                    Setter Fontsize =
                        new Setter(
                            Paragraph.FontSizeProperty,
                            Double.Parse(FontSize.ToString()));

                    zoneCellStyle.Setters.Add(zoneCellPadding);
                    zoneCellStyle.Setters.Add(Fontsize);

                    zoneCellStyle.Setters.Add(zoneCellAligment);
                    zoneCellStyle.Setters.Add(zoneBorderThickness);
                    zoneCellStyle.Setters.Add(zoneBorderBrush);
                    zoneCellStyle.Setters.Add(zoneBackground);
                }

                return zoneCellStyle;
            }
        }
        public Style CellStyle
        {
            get
            {
                if (cellStyle == null)
                {
                    cellStyle = new Style();
                    Setter borderThickness = new Setter(TableCell.BorderThicknessProperty, new Thickness(0.5));
                    Setter borderBrush = new Setter(TableCell.BorderBrushProperty, Brushes.Black);
                    Setter cellPadding = new Setter(TableCell.PaddingProperty, new Thickness(3));
                    Setter zeroBorderThickness = new Setter(TableCell.BorderThicknessProperty, new Thickness(0));
                    Setter Fontsize =
                        new Setter(
                            Paragraph.FontSizeProperty,
                            Double.Parse(FontSize.ToString()));

                    cellStyle.Setters.Add(cellPadding);
                    cellStyle.Setters.Add(zeroBorderThickness);
                    cellStyle.Setters.Add(borderThickness);
                    cellStyle.Setters.Add(borderBrush);

                    cellStyle.Setters.Add(Fontsize);
                }

                return cellStyle;
            }
        }
        #endregion

        #region tech regions
        /// <summary>
        /// The getter always returns null. Setting a key stores the text in every MarkedParagraph
        /// for that tag, and unknown keys are ignored. The text reaches the document only when
        /// ProcessTemplate runs.
        /// </summary>
        public string this[string key]
        {
            get { return null; }
            set
            {
                if (markerTags.Keys.Contains(key))
                {
                    foreach (MarkedParagraph mp in markerTags[key])
                        mp.KeyText = value;
                }
            }
        }
        #endregion
    }
}
