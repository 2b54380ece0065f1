/*
 * Binds marker runs found in a FlowDocument to the content that replaces them. UIElementInline
 * swaps a run for an image and UIElementControl swaps one for a UI element; in both cases the run
 * is detached first and the new content is appended to the run's enclosing paragraph.
 * MarkedParagraph rewrites tag text inside its run. Each wrapper gets its run at analysis time,
 * gets its content later, and is applied by one insert or replace call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows;

namespace BaseConnectionModule.ReportEngine.Implementation
{
    class UIElementInline
    {
        private Figure container;
        private Image img;
        private Run run;
        private double size;

        public double Size
        {
            get { return size; }
            set { size = value; }
        }

        public Image Image
        {
            get { return img; }
            set { img = value; }
        }

        private Figure Container { get { return container; } set { container = value; } }
        private Run MarkerRun  { get { return run; } set { run = value; } }

        public UIElementInline(Run r)
        {
            MarkerRun = r;
        }

        /// <summary>
        /// Does nothing until Image is set, so an image tag with no image keeps its run and text.
        /// On success Image is cleared, so a second call returns at once.
        /// </summary>
        public void InsertImage()
        {
            if (Image == null)
                return;

            if (Container == null)
            {
                Paragraph p = GetParagraph(MarkerRun);
                // The image is added only after the run has been detached. If no enclosing
                // paragraph is found, or the run's parent is not a Span, TextBlock or Paragraph,
                // both the run and the image stay as they were.
                if (p != null && RemoveMarkerRun())
                    AddImageTo(p);
            }
            else if (Container.Parent is Paragraph)
            {
                Paragraph pp = Container.Parent as Paragraph;
                pp.Inlines.Remove(Container);
                AddImageTo(pp);
            }
        }

        /// <summary>
        /// Handles the three parent kinds that own an InlineCollection here. Any other parent
        /// returns false and leaves the run attached. MarkerRun must not be null when this is
        /// called.
        /// </summary>
        protected bool RemoveMarkerRun()
        {
            if (MarkerRun.Parent is Span)
                (MarkerRun.Parent as Span).Inlines.Remove(MarkerRun);
            else if (MarkerRun.Parent is TextBlock)
                (MarkerRun.Parent as TextBlock).Inlines.Remove(MarkerRun);
            else if (MarkerRun.Parent is Paragraph)
                (MarkerRun.Parent as Paragraph).Inlines.Remove(MarkerRun);
            else
                return false;

            MarkerRun = null;
            return true;
        }

        protected void AddImageTo(Paragraph paragraph)
        {
            // Adding a UIElement to an InlineCollection wraps it in an InlineUIContainer. It goes
            // after the paragraph's last inline, not where the marker stood.
            paragraph.Inlines.Add(Image);
            Image = null;
        }

        /// <summary>
        /// Walks up through TextElement parents until it reaches a Paragraph, for example Run to
        /// Span to Paragraph. A chain that reaches a non-text parent such as a TextBlock gives
        /// null.
        /// </summary>
        protected Paragraph GetParagraph(DependencyObject dep)
        {
            if (dep is Paragraph) return dep as Paragraph;
            if (dep is TextElement) return GetParagraph((dep as TextElement).Parent);

            return null;
        }
    }

    class UIElementControl
    {
        protected UIElement control;
        protected UIElement ParagraphWithControl;

        protected Table TableWithControl;
        private Run run;

        public UIElement UIElement
        {
            get { return control; }
            set { control = value; }
        }

        public Table TableElement
        {
            get { return TableWithControl; }
            set { TableWithControl = value; }
        }

        public UIElement Element
        {
            get { return ParagraphWithControl; }
            set { ParagraphWithControl = value; }
        }

        public Run MarkerRun
        {
            get { return run; }
            set { run = value; }
        }

        public UIElementControl(Run r)
        {
            MarkerRun = r;
        }

        #region Logic
        protected Paragraph GetParagraph(DependencyObject dep)
        {
            if (dep is Paragraph) return dep as Paragraph;
            if (dep is TextElement) return GetParagraph((dep as TextElement).Parent);

            return null;
        }

        /// <summary>
        /// Detaches the run and appends Element to the run's paragraph; an ArgumentException from
        /// either step is swallowed. After a successful removal the run is null, so later calls do
        /// nothing.
        /// </summary>
        public void InsertControl()
        {
            if (run != null)
                try
                {
                    Paragraph p = GetParagraph(run);
                    // RemoveMarkerRun is evaluated before the Element test, so a UI tag with no
                    // control set still loses its run and its text.
                    if (p != null && RemoveMarkerRun() && Element != null)
                        p.Inlines.Add(Element);
                }
                catch (ArgumentException)
                {
                }
        }

        protected void AddControlTo(Paragraph paragraph)
        {
            paragraph.Inlines.Add(Element);
            Element = null;
        }

        public bool RemoveMarkerRun()
        {
            if (MarkerRun.Parent is Span)
                (MarkerRun.Parent as Span).Inlines.Remove(MarkerRun);
            else if (MarkerRun.Parent is TextBlock)
                (MarkerRun.Parent as TextBlock).Inlines.Remove(MarkerRun);
            else if (MarkerRun.Parent is Paragraph)
                (MarkerRun.Parent as Paragraph).Inlines.Remove(MarkerRun);
            else
                return false;

            MarkerRun = null;
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Tracks one occurrence of a tag in a run: Key is the text currently in the run, and KeyText
    /// is the text to put there.
    /// </summary>
    class MarkedParagraph
    {
        #region fields

        private string key;
        private string keyText;
        private Run run;

        #endregion

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public string KeyText
        {
            get { return keyText; }
            set { keyText = value; }
        }

        public Run MarkerRun
        {
            get { return run; }
        }

        public MarkedParagraph(string key, string keyText, Run run)
        {
            this.key = key;
            this.keyText = keyText;
            this.run = run;
        }

        #region methods
        public void ReplaceMarker()
        {
            if (run != null)
                try
                {
                    // For example, with Key "X" and KeyText "42", the text "Total X" becomes
                    // "Total 42" and Key becomes "42", so a repeat call replaces "42" with itself.
                    // A null or empty Key makes Replace throw an ArgumentException, which is
                    // swallowed.
                    MarkerRun.Text = MarkerRun.Text.Replace(Key, KeyText);
                    Key = KeyText;
                }
                catch (ArgumentException)
                {
                }
        }
        #endregion
    }
}
