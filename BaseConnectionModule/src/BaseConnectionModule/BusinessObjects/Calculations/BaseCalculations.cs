using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Protection;
using BIMCommonUtils;
using BIMCommonUtils.Logger;
using DALite;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Windows;

// The tests run the calculation steps behind the licence condition of Calculate.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("WoodConnections.Tests")]

namespace BaseConnectionModule.BusinessObjects.Calculations
{
    public partial class  BaseCalculations
    {
        protected Logger Log;

        public virtual void CalculateForces(ConnectionData data)
        {

        }

        /// <summary>
        /// Characteristic load-carrying capacity of one fastener (FvRk); it depends on the kind of
        /// fastener, so the connection modules supply it.
        /// </summary>
        protected virtual void CalculateNosnoscCharakterystyczna(ConnectionData data, Element elementT1)
        {
        }

        /// <summary>
        /// Length of the fasteners for the current elements; it depends on the kind of fastener,
        /// so the connection modules supply it.
        /// </summary>
        public virtual void CalculateConnectorsLength(ConnectionData data)
        {
        }

        /// <summary>
        /// Fastener locations of the connection: the grid of CalculateConnectorsLocations.
        /// </summary>
        protected virtual ConnectorLocationsCollection CreateConnectorLocations(ConnectionData data)
        {
            return CalculateConnectorsLocations(data);
        }

        /// <summary>
        /// Name of the calculation module, under which the log items are written.
        /// </summary>
        protected virtual string GetModuleName()
        {
            return GetType().Assembly.GetName().Name;
        }

        /// <summary>
        /// Copies only the entries that have a value, so null entries are dropped before any
        /// comparison. An empty input gives an empty list.
        /// </summary>
        private List<double> GetListOfNonNullable(List<double?> values)
        {
            List<double> list = new List<double>();
            foreach (double? num in values)
            {
                if (num.HasValue)
                {
                    list.Add(num.Value);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the largest non-null value. If the list is empty or every entry is null, it
        /// returns null rather than a default number.
        /// </summary>
        public double? GetMaxValue(List<double?> listOfValues)
        {
            var value=GetListOfNonNullable(listOfValues);

            if (value.Count > 0)
            {
                double? maxVal = value[0];
                for (int i = 1; i < value.Count; i++)
                {
                    if (value[i] > maxVal)
                        maxVal = value[i];
                }
                return maxVal;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the smallest non-null value. If the list is empty or every entry is null, it
        /// returns null.
        /// </summary>
        public double? GetMinValue(List<double?> listOfValues)
        {
            var value = GetListOfNonNullable(listOfValues);

            if (value.Count > 0)
            {
                double? minVal = value[0];
                for (int i = 1; i < value.Count; i++)
                {
                    if (value[i] < minVal )
                        minVal = value[i];
                }
                return minVal;
            }
            else
                return null;
        }
        
        public virtual void CalculateDefaultTValuesAndWorkType(Element element1, Element element2, ConnectorGeneral general)
        {
            CalculateDefaultTValuesAndWorkType(element1, element2, general, false);
        }
        /// <summary>
        /// Chooses which member supplies T1 and T2 and sets the work type. A member of more than
        /// one piece (L &gt; 1) goes to T1 and makes the joint DWUCIETE. Element1 is tested first, so it
        /// takes T1 when both qualify. If neither qualifies, the order stays as given and the joint
        /// is JEDNOCIETE.
        /// </summary>
        public virtual void CalculateDefaultTValuesAndWorkType(Element element1, Element element2, ConnectorGeneral general,bool assignT1andT2)
        {
            double? T1 = null;
            double? T2 = null;

            if (element1.L > 1)
            {
                T1 = element1.B;
                T2 = element2.B;
                general.T1ElementIndex = 0;
                general.T2ElementIndex = 1;
                general.TSwitched = false;
                general.WorkType = ConnectorWorkTypeEnum.DWUCIETE;
            }
            else
            {
                if (element2.L > 1)
                {
                    T1 = element2.B;
                    T2 = element1.B;
                    general.T1ElementIndex = 1;
                    general.T2ElementIndex = 0;
                    general.TSwitched = true;
                    general.WorkType = ConnectorWorkTypeEnum.DWUCIETE;
                }
                else
                {
                    T1 = element1.B;
                    T2 = element2.B;
                    general.T1ElementIndex = 0;
                    general.T2ElementIndex = 1;
                    general.TSwitched = false;
                    general.WorkType = ConnectorWorkTypeEnum.JEDNOCIETE;
                }
            }

            // A forced assignment overwrites T1 and T2 and clears both modified flags. Without it,
            // new defaults are written only when neither value was edited, so a single edit keeps
            // both old values.
            if (assignT1andT2)
            {
                general.T1 = T1;
                general.T2 = T2;
                general.T2Modified = false;
                general.T1Modified = false;
            }
            else if (!general.T1Modified && !general.T2Modified)
            {
                general.T1 = T1;
                general.T2 = T2;
            }
        }

        /// <summary>
        /// Caps the value once FaxRkFactor is more than a quarter of the remainder. For value 10
        /// and factor 3, 3/7 is about 0.43, so the result is 1.25 * 7 = 8.75. For factor 1, 1/9 is
        /// about 0.11 and the result stays 10.
        /// </summary>
        protected double VerifyFvRk_x(double value, double FaxRkFactor)
        {
            double result=value;
            double factor = FaxRkFactor / (value - FaxRkFactor);
            if (ValueConversionUtils.Gt(factor, 0.25))
            {
                result = 1.25 * (value - FaxRkFactor);
            }
            return result;
        }

        /// <summary>
        /// The order matters. Geometry comes before basic design, and forces come before the T
        /// values. The T values are forced here, which discards earlier user edits to T1 and T2.
        /// </summary>
        public virtual void SetDefaults(ConnectionData data)
        {
            CalculateGeometry(data);
            CalculateA(data);
            CalculateN(data);
            SetDefaultValueN(data);
            CalculateForces(data);
            CalculateDefaultTValuesAndWorkType(data.Elements[0], data.Elements[1], data.ConnectionGeneral,true);

            BaseTimberElement e1 = data.Elements[0] as BaseTimberElement;
            BaseTimberElement e2 = data.Elements[1] as BaseTimberElement;
            TimberElement timberElement1 = data.Elements[0] as TimberElement;
            TimberElement timberElement2 = data.Elements[1] as TimberElement;

            CalculateKl(e1, data);
            CalculateKl(e2, data);

            // Kl is marked available only for sawn wood. Other materials keep whatever availability
            // they already had.
            if (e1 != null && e1.MaterialCategory == TimberMaterialEnum.Wood)
                e1.KlAvailable = true;
            if (e2 != null && e2.MaterialCategory == TimberMaterialEnum.Wood)
                e2.KlAvailable = true;

            // Kh applies only to TimberElement members. Other element types pass null and are
            // skipped.
            CalculateKh(timberElement1);
            CalculateKh(timberElement2);
        }

        /// <summary>
        /// The members read their lengths from the general element information. If it is not a
        /// StraightElementGeneral, Kl stays 1.0.
        /// </summary>
        public void CalculateKl(BaseTimberElement el, ConnectionData data)
        {
            if (el != null)
            {
                double kl = 1.0;

                StraightElementGeneral seg = data.GeneralElementInformation as StraightElementGeneral;

                if (seg != null)
                {
                    double b = el.LVLS;
                    double hm = 0;

                    // The second element takes its overhang ld2, any other element ld1.
                    if (data.Elements.Count > 1 && el == data.Elements[1])
                    {
                        hm = seg.ld2;
                    }
                    else
                    {
                        hm = seg.ld1;
                    }

                    // For example, hm 6000 with b 0.2 gives 0.5^0.1, about 0.933. The result is
                    // capped at 1.1, and hm 3000 gives exactly 1.
                    double s = System.Math.Pow(3000 / hm, b / 2d);
                    if (s < 1.1)
                        kl = s;
                    else
                        kl = 1.1;
                }
               
                el.Kl = kl;              

            }
        }

        /// <summary>
        /// Kh starts at 1.0 and stays unavailable unless the material and depth rules below apply.
        /// Materials other than D, G and C keep 1.0.
        /// </summary>
        public void CalculateKh(TimberElement element)
        {
            if (element == null || element.Wood == null)
                return;

            double kh = 1.0;
            WoodMaterialThermEnum materialType = element.WoodType;
            element.KhAvailable = false;

            switch (materialType)
            {
                case WoodMaterialThermEnum.D:
                    {
                        // For example, H 100 gives 1.5^0.2, about 1.084. The 1.3 cap is reached
                        // below an H of about 40.
                        if (element.H < 150)
                        {
                            double val = System.Math.Pow(150 / element.H, 0.2);
                            if (val < 1.3)
                                kh = val;
                            else
                                kh = 1.3;
                            element.KhAvailable = true;
                        }
                        break;
                    }

                case WoodMaterialThermEnum.G:
                    {
                        // For example, H 300 gives 2^0.1, about 1.072. The 1.1 cap is reached
                        // below an H of about 231.
                        if (element.H < 600)
                        {
                            double val = System.Math.Pow(600 / element.H, 0.1);
                            if (val < 1.1)
                                kh = val;
                            else
                                kh = 1.1;
                            element.KhAvailable = true;
                        }
                        break;
                    }

                case WoodMaterialThermEnum.C:
                    {
                        if (element.H < 150)
                        {
                            double val = System.Math.Pow(150 / element.H, 0.2);
                            if (val < 1.3)
                                kh = val;
                            else
                                kh = 1.3;
                            element.KhAvailable = true;
                        }
                        break;
                    }
            }

            element.Kh = kh;
            // When Kh is not available, it is switched off so a stale user edit is not kept.
            if (!element.KhAvailable)
                element.KhEnabled = false;
        }

        /// <summary>
        /// The licence feature of the connection's type, group and norm.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsConnectionLicensed(ConnectionData data)
        {
            return new ProtectionMockup().IsConnectionLicensed(data.ParentConnection.Type, data.ParentConnection.Group, data.ParentConnection.ConnectionNorm);
        }

        /// <summary>
        /// Nothing runs without a licence for the connection. Anything that escapes the steps is
        /// discarded by the outer catch.
        /// </summary>
        public virtual void Calculate(ConnectionData data)
        {
            try
            {
                if (IsConnectionLicensed(data))
                {
                    CalculateSteps(data);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The steps of the calculation, in order. Each step has its own try block, so a failure
        /// is written to the connection's log and the later steps still run.
        /// </summary>
        internal void CalculateSteps(ConnectionData data)
        {
            // The operation is started under the connection mark before any step writes to the
            // log.
            Log.StartOperation(data.ConnectionIdentifier.ToString());

            // Forces are worked out first, so the checks below see the current loads.
            CalculateForces(data);

            //Minimum spacings and fastener counts for the current loads (EC5 8.5.1.1)
            try
            {
                CalculateA(data);
                CalculateN(data);
            }
            catch (CalculationArgumentException e1)
            {
                Log.WriteError(e1.Item);
            }
            catch (Exception e1)
            {
                Log.WriteException(e1, String.Format(Messages.COULD_NOT_CALCULATE, "spacings"), data.ConnectionIdentifier);
            }

            //Fastener capacity and forces (EC5 8.1 - 8.6)
            try
            {
                CalculateCommonResults(data);
            }
            catch (CalculationArgumentException e1)
            {
                Log.WriteError(e1.Item);
            }
            catch (Exception e1)
            {
                Log.WriteException(e1, String.Format(Messages.COULD_NOT_CALCULATE, "fastener results"), data.ConnectionIdentifier);
            }

            //Element 1 checks
            try
            {
                CalculateEl1Results(data);

            }
            catch (CalculationArgumentException e1)
            {
                Log.WriteError(e1.Item);
            }
            catch (Exception e1)
            {
                Log.WriteException(e1, String.Format(Messages.COULD_NOT_CALCULATE, "Element 1 results"), data.ConnectionIdentifier);
            }

            //Element 2 checks
            try
            {
                CalculateEl2Results(data);

            }
            catch (CalculationArgumentException e1)
            {
                Log.WriteError(e1.Item);
            }
            catch (Exception e1)
            {
                Log.WriteException(e1, String.Format(Messages.COULD_NOT_CALCULATE, "Element 2 results"), data.ConnectionIdentifier);
            }

            try
            {
                // The governing utilisation is taken from the results just calculated.
                data.Results.WspolczynnikWytezenia = data.Results.GetWspolczynnikWytezenia();

            }
            catch (CalculationArgumentException e1)
            {
                Log.WriteError(e1.Item);
            }
            catch (Exception e1)
            {
                Log.WriteException(e1, String.Format(Messages.COULD_NOT_CALCULATE, "Wspołczynnik wytężenia"), data.ConnectionIdentifier);
            }

            //Final results
            try
            {
                CalculateFinalResults(data);

            }
            catch (CalculationArgumentException e1)
            {
                Log.WriteError(e1.Item);
            }
            catch (Exception e1)
            {
                Log.WriteException(e1, String.Format(Messages.COULD_NOT_CALCULATE, "final results"), data.ConnectionIdentifier);
            }
        }
	}
}
