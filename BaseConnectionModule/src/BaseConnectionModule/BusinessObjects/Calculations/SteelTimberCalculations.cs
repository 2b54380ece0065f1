/*
 * Computes steel-plate-to-timber connection values on top of the deck timber base. It narrows
 * spacing limits using the steel element's B and the connector's D, chooses which element supplies
 * T1 or T2 and the work type, computes characteristic embedment strength for the timber element,
 * and classifies plate thickness against D. The steel element is read from Elements[0] and the
 * plate geometry from ConnectionGeometry[0]. Strength results are written to data.Results.Common,
 * with both element slots receiving the same values.
 */
using System;
using System.Linq;
using BaseConnectionModule.BusinessObjects.Connectors;
using BIMCommonUtils;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.BusinessObjects.Calculations
{
    public class SteelTimberCalculations : DeckTimberCalculations
    {
        public override void CalculateA(ConnectionData data)
        {
            double min;
            // The base limits are computed first, and the steps below then adjust them.
            base.CalculateA(data);
            SteelPlateConnectorGeometry geometry = data.ConnectionGeometry[0] as SteelPlateConnectorGeometry;
            SteelElement element1 = data.Elements[0] as SteelElement;
            // If either index-0 item is not of the expected type, the limits stay as the base left
            // them.
            if (geometry == null || element1 == null)
            {
                return;
            }

            // With IsKorozja set, A3 and A4 are capped at 4·B+40 (for example, B=5 gives 60);
            // otherwise their cap is lifted to double.MaxValue.
            if (element1.IsKorozja)
            {
                geometry.A3.MaxValue = geometry.A4.MaxValue = 4 * element1.B + 40;
            }
            else
            {
                geometry.A3.MaxValue = geometry.A4.MaxValue = double.MaxValue;
            }

            // The A1 and A2 cap is the smaller of 14·B and 200, so B=10 gives 140 and B=20 gives
            // 200. An existing maximum is lowered only when ComplexGt reports it above this cap,
            // never raised.
            double[] arraySpacings = new double[2];
            arraySpacings[0] = 14.0 * element1.B;
            arraySpacings[1] = 200.0;

            min = arraySpacings.Min();

            if (ValueConversionUtils.ComplexGt(geometry.A1.MaxValue, min))
            {
                geometry.A1.MaxValue = min;
            }

            if (ValueConversionUtils.ComplexGt(geometry.A2.MaxValue, min))
            {
                geometry.A2.MaxValue = min;
            }

            // n starts at D+1 and gains one at 17 and another at 29, checked after the first step.
            // D=16 gives 17, then 18, so A3/A4 minimum is 21.6. D=27 gives 28, 29, then 30, so the
            // minimum is 36.
            double n = 1 + data.ConnectionType.D;

            if (n >= 17)
            {
                n++;
            }

            if (n >= 29)
            {
                n++;
            }

            geometry.A3.MinValue = 1.2 * n;
            geometry.A4.MinValue = 1.2 * n;
        }

        public override void CalculateDefaultTValuesAndWorkType(Element element1, Element element2, ConnectorGeneral general, bool assignT1andT2)
        {
            double? t1 = null;
            double? t2 = null;

            // When element1.L is 1, T1 comes from element2.B, TSwitched is set, and element2.L
            // picks single or double work type. Otherwise T2 comes from element2.B and the work
            // type is always DWUCIETE.
            if (element1.L == 1)
            {
                t1 = new double?(element2.B);
                t2 = null;
                general.T1ElementIndex = 1;
                general.T2ElementIndex = null;
                general.TSwitched = true;
                if (element2.L == 1)
                {
                    general.WorkType = ConnectorWorkTypeEnum.JEDNOCIETE;
                }
                else
                {
                    general.WorkType = ConnectorWorkTypeEnum.DWUCIETE;
                }
            }
            else
            {
                t1 = null;
                t2 = new double?(element2.B);
                general.T1ElementIndex = null;
                general.T2ElementIndex = 1;
                general.TSwitched = false;
                general.WorkType = ConnectorWorkTypeEnum.DWUCIETE;
            }

            // A forced assignment resets both Modified flags; otherwise the defaults overwrite T1
            // and T2 only when the user has modified neither.
            if (assignT1andT2)
            {
                general.T1 = t1;
                general.T2 = t2;
                general.T2Modified = false;
                general.T1Modified = false;
            }
            else if (!general.T1Modified && !general.T2Modified)
            {
                general.T1 = t1;
                general.T2 = t2;
            }
        }

        protected override void CalculateWytrzymaloscCharakterystycznaINosnoscCharakterystyczna(double alphaFd1, double alphaFd2, ConnectionData data, Element elementT1, Element elementT2)
        {
            BaseCalculations.WytrzymaloscCharakterystyczna kcharacteristic = new BaseCalculations.WytrzymaloscCharakterystyczna();
            BaseTimberElement baseTimberElement;
            double d = alphaFd1;
            // The timber element is the T1 element when T1 has a value, else the T2 element.
            if (data.ConnectionGeneral.T1.HasValue)
            {
                baseTimberElement = elementT1 as BaseTimberElement;
            }
            else
            {
                baseTimberElement = elementT2 as BaseTimberElement;
            }
            // ki90 is a base plus 0.015·D: 1.3 for plate timber, 0.9 for WoodType D, 1.35
            // otherwise. For example, D=12 on other timber gives 1.53.
            if (baseTimberElement is PlateTimberElement)
            {
                kcharacteristic.ki90 = 1.3 + (0.015 * data.ConnectionType.D);
            }
            else
            {
                TimberElement timberElement = baseTimberElement as TimberElement;
                if (timberElement.WoodType == WoodMaterialThermEnum.D)
                {
                    kcharacteristic.ki90 = 0.9 + (0.015 * data.ConnectionType.D);
                }
                else
                {
                    kcharacteristic.ki90 = 1.35 + (0.015 * data.ConnectionType.D);
                }
            }
            // fh0ik is 0.082·(1−0.01·D)·Rok scaled by 10^6. fhik divides it by ki90·sin²+cos² of
            // the angle alphaFd1, so at angle 0 it equals fh0ik, and at π/2 it is fh0ik/ki90.
            kcharacteristic.fh0ik = ((0.082 * (1.0 - (0.01 * data.ConnectionType.D))) * baseTimberElement.Rok) * Math.Pow(10.0, 6.0);
            kcharacteristic.fhik = kcharacteristic.fh0ik / ((kcharacteristic.ki90 * Math.Pow(Math.Sin(d), 2.0)) + Math.Pow(Math.Cos(d), 2.0));
            data.Results.Common.k190 = kcharacteristic.ki90;
            data.Results.Common.k290 = kcharacteristic.ki90;
            data.Results.Common.fh1k = kcharacteristic.fhik;
            data.Results.Common.fh2k = kcharacteristic.fhik;
            data.Results.Common.fh01k = kcharacteristic.fh0ik;
            data.Results.Common.fh02k = kcharacteristic.fh0ik;
            // The characteristic capacity is then computed from the same timber element.
            this.CalculateNosnoscCharakterystyczna(data, baseTimberElement);
        }

        /// <summary>
        /// B ≤ D/2 is CIENKA, B below D is SREDIA, and anything else is GRUBA. For D=12: B=6 is
        /// CIENKA, B=8 is SREDIA, B=12 is GRUBA. A missing steel element also yields CIENKA.
        /// </summary>
        protected virtual CommonResults.PlateThicknessTypeEnum CheckSteelThickness(ConnectionData data)
        {
            CommonResults.PlateThicknessTypeEnum thicknessType;
            SteelElement element = data.Elements[0] as SteelElement;
            if (element == null)
            {
                return CommonResults.PlateThicknessTypeEnum.CIENKA;
            }
            if (element.B <= (data.ConnectionType.D * 0.5))
            {
                thicknessType = CommonResults.PlateThicknessTypeEnum.CIENKA;
            }
            else if (element.B < data.ConnectionType.D)
            {
                thicknessType = CommonResults.PlateThicknessTypeEnum.SREDIA;
            }
            else
            {
                return CommonResults.PlateThicknessTypeEnum.GRUBA;
            }
            return thicknessType;
        }
    }
}
