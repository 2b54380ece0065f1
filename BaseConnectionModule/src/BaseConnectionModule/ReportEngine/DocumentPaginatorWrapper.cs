/*
 * Wraps another WPF document paginator so that each printed page gets a margin, a white
 * background, slightly shrunk content, a footer with the page number and an optional centred
 * heading. The constructor shrinks the inner paginator's page size by the margins. GetPage then
 * fetches each inner page, builds the layered visual and shifts it by the margin. Page count and
 * source come straight from the inner paginator.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace BaseConnectionModule.ReportEngine
{
    public class DocumentPaginatorWrapper : DocumentPaginator
    {
        private Size pageSize;
        private DocumentPaginator documentPaginator;
        private Typeface typeFace;

        private Size margin;
        private string footText;
        private string headingText;

        public DocumentPaginatorWrapper(DocumentPaginator paginator, Size pageSize, Size margin, string foodText, string headingText)
        {
            this.footText = foodText;

            this.pageSize = pageSize;
            this.headingText = headingText;
            this.documentPaginator = paginator;
            this.margin = margin;

            // The margin is taken off both sides of each axis, e.g. a 816x1056 page with a 48x48
            // margin gives the inner paginator 720x960. A margin over half the page makes a
            // negative Size, which WPF rejects with an exception.
            this.documentPaginator.PageSize = new Size(pageSize.Width - margin.Width * 2, pageSize.Height - margin.Height * 2);
        }


        /// <summary>
        /// Moves a box from inner-page coordinates to outer-page coordinates by the margin; an
        /// empty Rect is returned as is because its coordinates are not real numbers to offset.
        /// </summary>
        private Rect Translate(Rect a)
        {
            if (a.IsEmpty)
                return a;

            return new Rect(
                a.Left + margin.Width,
                a.Top + margin.Height,
                a.Width,
                a.Height
            );
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            DocumentPage page = documentPaginator.GetPage(pageNumber);
            if (page.Visual == null)
            {
                // An inner page with no visual yields null instead of a decorated page.
                return null;
            }

            ContainerVisual pageVisual = new ContainerVisual();
            ContainerVisual extraVisuals = new ContainerVisual();
            DrawingVisual drwVisual = new DrawingVisual();
            DrawingContext drwContext = drwVisual.RenderOpen();
            try
            {
                if (typeFace == null)
                {
                    // Created on first use and then kept in the field for all later pages.
                    typeFace = new Typeface("Courier");
                }

                FormattedText ft;
                // The footer is a fixed label plus the 1-based page number, so page index 0 prints
                // 1.
                ft = new FormattedText(footText + "Страница " + (pageNumber + 1), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeFace, 14, Brushes.Black);

                drwContext.DrawText(ft, new Point(page.ContentBox.BottomRight.X - 10, page.ContentBox.BottomRight.Y));

                if (headingText != String.Empty)
                {
                    ft = new FormattedText(headingText, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeFace, 14, Brushes.Black);
                    ft.TextAlignment = TextAlignment.Center;
                    // With centred alignment the X coordinate is the middle of the text, so the
                    // heading sits at half the content width.
                    drwContext.DrawText(ft, new Point(page.ContentBox.Width / 2, page.ContentBox.TopRight.Y - 10));
                }
            }
            finally
            {
                if (drwContext != null)
                    drwContext.Close();
            }

            DrawingVisual backgroundVisual = new DrawingVisual();
            DrawingContext backgroundContext = backgroundVisual.RenderOpen();
            try
            {
                backgroundContext.DrawRectangle(new SolidColorBrush(Color.FromArgb(255, 255, 255, 255)), null, page.ContentBox);
            }
            finally
            {
                if (backgroundContext != null)
                    backgroundContext.Close();
            }
            // Added first so the white background sits beneath the content and the text.
            pageVisual.Children.Add(backgroundVisual);

            extraVisuals.Children.Add(page.Visual);
            // Scaling by 0.95 and shifting by 2.5% on each axis centres the content: for width 720
            // the shift is 18 and the scaled width 684, leaving 18 on each side.
            extraVisuals.Transform = new MatrixTransform(0.95, 0, 0, 0.95, 0.025 * page.ContentBox.Width, 0.025 * page.ContentBox.Height);
            pageVisual.Children.Add(extraVisuals);
            pageVisual.Children.Add(drwVisual);

            // Shifts the whole stack by the margin, matching the Translate calls on the boxes
            // below.
            pageVisual.Transform = new TranslateTransform(margin.Width, margin.Height);
            return new DocumentPage(pageVisual, pageSize, Translate(page.BleedBox), Translate(page.ContentBox));
        }
        public override bool IsPageCountValid
        {
            get
            {
                return documentPaginator.IsPageCountValid;
            }
        }
        public override int PageCount
        {
            get { return documentPaginator.PageCount; }
        }
        public override System.Windows.Size PageSize
        {
            get
            {
                return documentPaginator.PageSize;
            }
            // Writes straight to the inner paginator, so a size set here replaces the
            // margin-reduced size from the constructor with no margin taken off.
            set
            {
                documentPaginator.PageSize = value;
            }
        }
        public override IDocumentPaginatorSource Source
        {
            get { return documentPaginator.Source; }
        }
    }
}
