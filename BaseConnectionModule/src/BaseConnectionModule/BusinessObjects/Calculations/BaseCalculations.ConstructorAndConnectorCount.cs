/*
 * Sets up the calculation object's logger and works out the allowed range and default value of
 * fastener counts in a plate connection. N1 comes from member height and spacing A2, N2 from Lz
 * and spacing A1, and N is their product. CalculateEccentricityMoment writes Myad from the axial
 * force and the eccentricities Ex and Ez. CalculateN adds Myad to MyForce to choose the minimum of
 * N, then sets the maxima from the geometry. SetDefaultValueN reads those maxima to pick starting
 * counts, logging a data error through Log when no valid combination is found.
 */
using System;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;
using BIMCommonUtils;
using BIMCommonUtils.Logger;

namespace BaseConnectionModule.BusinessObjects.Calculations
{
    /// <summary>
    /// Klasa bazowa algorytmow obliczeniowych
    /// </summary>
    public partial class BaseCalculations
    {
        /// <summary>
        /// Konstruktor algorytmow obliczeniowych
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BaseCalculations()
        {
            // Log has to be set here because SetDefaultValueN reports invalid counts through it.
            Log = new Logger();
        }

        /// <summary>
        /// Metoda ustawiajaca domyslne liczby lacznikow w polaczeniu
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SetDefaultValueN(ConnectionData data)
        {
            // N1 starts at half its maximum rounded down, so a maximum of 5 gives 2; this line and
            // N2 read the maxima written by CalculateN.
            data.ConnectionGeneral.N1.Value = Math.Floor(data.ConnectionGeneral.N1.MaxValue / 2);
            if (data.ConnectionGeneral.N1.MaxValue == 2)
            {
                // With a maximum of 2, half would leave only 1, so both positions are used
                // instead.
                data.ConnectionGeneral.N1.Value = 2;
            }

            var type = data.ConnectionGeneral.SetType;

            // For any other set type, N2 keeps whatever value it already holds.
            if (type == ConnectionSetTypeEnum.PROSTOKATNY)
            {
                data.ConnectionGeneral.N2.Value = Math.Floor(data.ConnectionGeneral.N2.MaxValue / 2);
            }

            data.ConnectionGeneral.N.Value = data.ConnectionGeneral.N1.Value * data.ConnectionGeneral.N2.Value;

            // An invalid N1 or N2 is logged and ends the method before the retry below is
            // attempted.
            if (!data.ConnectionGeneral.N2.IsValid || !data.ConnectionGeneral.N1.IsValid)
            {
                Log.DATAERROR(ErrorMessages.BaseGeneralError, true, data.ConnectionIdentifier);
                return;
            }

            // A valid product keeps the halved counts.
            if (data.ConnectionGeneral.N.IsValid)
            {
                return;
            }

            // The retry raises only N2 to its full maximum, so N1 2 with an N2 maximum of 6 gives
            // N 12 instead of 6.
            data.ConnectionGeneral.N2.Value = Math.Floor(data.ConnectionGeneral.N2.MaxValue);
            data.ConnectionGeneral.N.Value = data.ConnectionGeneral.N1.Value * data.ConnectionGeneral.N2.Value;

            if (!data.ConnectionGeneral.N.IsValid)
            {
                Log.DATAERROR(ErrorMessages.BaseGeneralError, true, data.ConnectionIdentifier);
            }
        }

        /// <summary>
        /// Metoda wyliczajaca zakresy liczby lacznikow w polaczeniu
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CalculateN(ConnectionData data)
        {
            data.ConnectionGeneral.N1.MinValue = 1;
            data.ConnectionGeneral.N2.MinValue = 1;

            // A nonzero total moment raises the minimum of N to 2, so CalculateEccentricityMoment
            // should already have updated Myad.
            if (ValueConversionUtils.ComplexEq(data.Forces.MyForce + data.Forces.Myad, 0))
            {
                data.ConnectionGeneral.N.MinValue = 1;
            }
            else
            {
                data.ConnectionGeneral.N.MinValue = 2;
            }

            var element = data.GeneralElementInformation as StraightElementGeneral;
            var geometry = data.ConnectionGeometry[0] as CommonPlateConnectorGeometry;

            // Without a straight element or plate geometry, only the minima change and the maxima
            // keep their previous values.
            if (element == null || geometry == null)
            {
                return;
            }

            // The lower member height governs, and it uses that member's own edge distance (A4
            // for element 0, A42 for element 1).
            if (ValueConversionUtils.ComplexLt(data.Elements[0].H, data.Elements[1].H))
            {
                data.ConnectionGeneral.N1.MaxValue = (data.Elements[0].H - 2 * geometry.A4.Value) / geometry.A2.Value;
            }
            else
            {
                data.ConnectionGeneral.N1.MaxValue = (data.Elements[1].H - 2 * geometry.A42.Value) / geometry.A2.Value;
            }

            if (ValueConversionUtils.ComplexLt(data.ConnectionGeneral.N1.MaxValue, 0))
            {
                // A negative result means no fastener fits, so it is clamped to zero rather than
                // rounded.
                data.ConnectionGeneral.N1.MaxValue = 0;
            }
            else
            {
                // The count of spacings plus one gives the number of fasteners. Example: H 200,
                // A4 40, A2 30 gives (200 - 80) / 30 = 4, so the maximum is 5.
                data.ConnectionGeneral.N1.MaxValue = Math.Floor(data.ConnectionGeneral.N1.MaxValue) + 1;
            }

            // Lz minus both end distances A3 and A32, divided by spacing A1, gives the number of
            // spacings for N2.
            data.ConnectionGeneral.N2.MaxValue = (element.Lz - geometry.A3.Value - geometry.A32.Value) / geometry.A1.Value;

            if (ValueConversionUtils.ComplexLt(data.ConnectionGeneral.N2.MaxValue, 0))
            {
                data.ConnectionGeneral.N2.MaxValue = 0;
            }
            else
            {
                // Example: Lz 500, A3 80, A32 80, A1 60 gives 340 / 60 = 5.67, so the maximum is
                // 6 rows.
                data.ConnectionGeneral.N2.MaxValue = Math.Floor(data.ConnectionGeneral.N2.MaxValue) + 1;
            }

            // For example, maxima of 5 and 6 give at most 30 fasteners.
            data.ConnectionGeneral.N.MaxValue = data.ConnectionGeneral.N1.MaxValue * data.ConnectionGeneral.N2.MaxValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void CalculateEccentricityMoment(ConnectionData a) {
            // This equals -0.001 * (Ex + Ez) * NForce, so Ex 50, Ez 20 and NForce 100 give -7; any
            // earlier Myad is overwritten, not added to.
            a.Forces.Myad = 0.001 * (-a.ConnectionType.Ex * a.Forces.NForce - a.ConnectionType.Ez * a.Forces.NForce);
        }
    }
}
