/*
 * Keeps a viewer's zoom and pan state and maps stored element points to on-screen positions, each
 * being panOffset plus LocalizeBase plus LocalizeOffset plus ScaleActual times the element point.
 * Zooming takes two calls in order: reading scaleInc or scaleDec moves ScaleActual by one step
 * within ScaleMin and ScaleMax, then ScaleIsChangeCorrectLocalizate moves panOffset so the point
 * under the mouse stays where it was. Reset puts the scale back to 1.0 and clears both offsets.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Runtime.CompilerServices;

namespace BoltedConnectionModule.Controls.Viewers
{
    public partial class TransformView
    {
        private double scaleBase;

        private double scaleStep;

        /// <summary>
        /// Current zoom factor; element coordinates are multiplied by it in
        /// GetActualLocalizeElement.
        /// </summary>
        private double scaleActual;

        private double scaleMin;

        private double scaleMax;

        private Point localizeBase;

        /// <summary>
        /// Shift caused by zooming about the mouse; it has no property, so only
        /// ScaleIsChangeCorrectLocalizate changes it and Reset clears it.
        /// </summary>
        private Point panOffset;

        private double localizeStep;

        private Point localizeOffset;

        /// <summary>
        /// Element points in unscaled units, relative to the base point; GetActualLocalizeElement
        /// looks them up by index.
        /// </summary>
        private List<Point> localizeElementsFromBase;

        private List<Point> actualWidthElements;

        private bool isMove;

        private Point mouseDownLocation;

        public double ScaleBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return scaleBase; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { scaleBase = value; }
        }

        public double ScaleStep
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return scaleStep; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { scaleStep = value; }
        }

        public double ScaleActual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return scaleActual; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { scaleActual = value; }
        }

        public double ScaleMin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return scaleMin; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { scaleMin = value; }
        }

        public double ScaleMax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return scaleMax; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { scaleMax = value; }
        }

        /// <summary>
        /// Reading this getter changes state: if one more step stays at or below ScaleMax,
        /// ScaleActual grows by ScaleStep and the result is true. Otherwise nothing changes and the
        /// result is false, so a caller should correct the pan only on true.
        /// </summary>
        public bool scaleInc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                double newScale = scaleActual + scaleStep;
                if (newScale <= scaleMax)
                {
                    scaleActual = newScale;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Mirror of scaleInc: lowers ScaleActual by one step only if the result stays at or above
        /// ScaleMin.
        /// </summary>
        public bool scaleDec
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                double newScale = scaleActual - scaleStep;
                if (newScale >= scaleMin)
                {
                    scaleActual = newScale;
                    return true;
                }
                return false;
            }
        }

        public Point LocalizeBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return localizeBase; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { localizeBase = value; }
        }

        public double LocalizeStep
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return localizeStep; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { localizeStep = value; }
        }

        public Point LocalizeOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return localizeOffset; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { localizeOffset = value; }
        }

        public List<Point> LocalizeElementsFromBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return localizeElementsFromBase; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { localizeElementsFromBase = value; }
        }

        /// <summary>
        /// Scale goes to a literal 1.0, not to ScaleBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            scaleActual = 1.0;
            localizeOffset = default(Point);
            panOffset = default(Point);
        }

        /// <summary>
        /// Returns the screen position of one element and reports through resultIsCorrect whether
        /// the index was usable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point GetActualLocalizeElement(int idElement, out bool resultIsCorrect)
        {
            resultIsCorrect = false;
            Point actualLocalizationPoint = default(Point);
            // An index at or past the end gives the default point with the flag still false.
            if (idElement >= localizeElementsFromBase.Count)
                return actualLocalizationPoint;

            Point element = localizeElementsFromBase[idElement];
            // Scaling comes before the offsets are added, so zoom grows each element's distance
            // from the base point without moving the base point itself.
            double x = panOffset.X + (localizeBase.X + localizeOffset.X + scaleActual * element.X);
            double y = panOffset.Y + (localizeBase.Y + localizeOffset.Y + scaleActual * element.Y);
            actualLocalizationPoint = new Point(x, y);
            resultIsCorrect = true;
            return actualLocalizationPoint;
        }

        /// <summary>
        /// Must be called after a successful scaleInc or scaleDec, because the scale before the
        /// step is worked out again as ScaleActual minus or plus ScaleStep. isIncreaseScale must
        /// match the step that was taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ScaleIsChangeCorrectLocalizate(bool isIncreaseScale, double mouseFromLeft, double mouseFromBottom)
        {
            double mouseXOffset = localizeBase.X + localizeOffset.X - mouseFromLeft;
            double mouseYOffset = localizeBase.Y + localizeOffset.Y - mouseFromBottom;
            int deltaScale = isIncreaseScale ? 1 : -1;
            // Ratio of the new scale to the old one. For example, after stepping from 1.0 to 1.1
            // the ratio is 1.1/1.0 = 1.1.
            double currentOffsetValue = scaleActual / (scaleActual - deltaScale * scaleStep);
            // Solves for the pan that keeps the element under the mouse fixed. With panOffset 0, a
            // base plus offset of 100 and the mouse at 150, mouseXOffset is -50, so the new pan is
            // (0-50)*1.1+50 = -5. The element at 50 then lands at -5+100+1.1*50 = 150, the same
            // place as before.
            panOffset.X = (panOffset.X + mouseXOffset) * currentOffsetValue - mouseXOffset;
            panOffset.Y = (panOffset.Y + mouseYOffset) * currentOffsetValue - mouseYOffset;
        }

        /// <summary>
        /// Defaults allow zoom from 0.2 to 5.0 in steps of 0.1, starting at 1.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TransformView()
        {
            scaleBase = 1.0;
            scaleStep = 0.1;
            scaleActual = 1.0;
            scaleMin = 0.2;
            scaleMax = 5.0;
            localizeBase = default(Point);
            panOffset = default(Point);
            localizeStep = 1.0;
            localizeOffset = default(Point);
            localizeElementsFromBase = new List<Point>();
            actualWidthElements = new List<Point>();
            bgt(this);
        }

        public List<Point> ActualWidthElements
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return actualWidthElements; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { actualWidthElements = value; }
        }

        /// <summary>
        /// Only stored here. Together with MouseDownLocation, it holds drag state that the code in
        /// this class does not read.
        /// </summary>
        public bool IsMove
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isMove; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { isMove = value; }
        }

        public Point MouseDownLocation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mouseDownLocation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mouseDownLocation = value; }
        }
    }
}
