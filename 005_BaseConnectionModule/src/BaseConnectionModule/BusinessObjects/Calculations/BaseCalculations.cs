using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Enums;
using BIMCommonUtils;
using BIMCommonUtils.Logger;
using BIMCommonUtils.tools.factory;
using DALite;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Windows;

namespace BaseConnectionModule.BusinessObjects.Calculations
{
    public partial class  BaseCalculations
    {
        protected Logger Log;

        public virtual void CalculateForces(ConnectionData data)
        {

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
        /// Chooses which member supplies T1 and T2 and sets the work type. A member whose A is zero
        /// or negative goes to T1 and makes the joint DWUCIETE. Element1 is tested first, so it
        /// takes T1 when both qualify. If neither qualifies, the order stays as given and the joint
        /// is JEDNOCIETE.
        /// </summary>
        public virtual void CalculateDefaultTValuesAndWorkType(Element element1, Element element2, ConnectorGeneral general,bool assignT1andT2)
        {
            double? T1 = null;
            double? T2 = null;

            if (Math.Sign(element1.A) != 1)
            {
                T1 = element1.Hm;
                T2 = element2.Hm;
                general.T1ElementIndex = 0;
                general.T2ElementIndex = 1;
                general.ElementsSwapped = false;
                general.WorkType = ConnectorWorkTypeEnum.DWUCIETE;
            }
            else
            {
                if (Math.Sign(element2.A) != 1)
                {
                    T1 = element2.Hm;
                    T2 = element1.Hm;
                    general.T1ElementIndex = 1;
                    general.T2ElementIndex = 0;
                    general.ElementsSwapped = true;
                    general.WorkType = ConnectorWorkTypeEnum.DWUCIETE;
                }
                else
                {
                    T1 = element1.Hm;
                    T2 = element2.Hm;
                    general.T1ElementIndex = 0;
                    general.T2ElementIndex = 1;
                    general.ElementsSwapped = false;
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
            ConnectorCalculatedChecker.CalculateBasicDesign(data.MBeam, data.GetGeneral());
            CalculateForces(data);
            CalculateDefaultTValuesAndWorkType(data.Elements[0], data.Elements[1], data.GetGeneral(),true);

            BaseTimberElement e1 = data.Elements[0] as BaseTimberElement;
            BaseTimberElement e2 = data.Elements[1] as BaseTimberElement;
            TimberElement timberElement1 = data.Elements[0] as TimberElement;
            TimberElement timberElement2 = data.Elements[1] as TimberElement;

            CalculateKl(e1, data);
            CalculateKl(e2, data);

            // Kl is marked available only when KlMode is 0. Other modes keep whatever availability
            // they already had.
            if (e1 != null && e1.KlMode == 0)
                e1.KlAvailable = true;
            if (e2 != null && e2.KlMode == 0)
                e2.KlAvailable = true;

            // Kh applies only to TimberElement members. Other element types pass null and are
            // skipped.
            CalculateKh(timberElement1);
            CalculateKh(timberElement2);
        }

        /// <summary>
        /// Both members read their lengths from the first element, whichever member is being set.
        /// If that element is not a StraightElementGeneral, Kl stays 1.0.
        /// </summary>
        public void CalculateKl(BaseTimberElement el, ConnectionData data)
        {
            if (el != null)
            {
                double kl = 1.0;

                StraightElementGeneral seg = data.Elements[0] as StraightElementGeneral;

                if (seg != null)
                {
                    double b = el.B;
                    double hm = 0;

                    // The exact type is compared, so subclasses of AdvancedRectangleBeamBeam use
                    // ld1.
                    if (el.GetType() == typeof(AdvancedRectangleBeamBeam))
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
            if (element == null || element.Material == null)
                return;

            double kh = 1.0;
            WoodMaterialThermEnum materialType = ElementCalculations.GetMaterialTypeForKh(element);
            element.KhAvailable = false;

            switch (materialType)
            {
                case WoodMaterialThermEnum.D:
                    {
                        // For example, Hm 100 gives 1.5^0.2, about 1.084. The 1.3 cap is reached
                        // below an Hm of about 40.
                        if (element.Hm < 150)
                        {
                            double val = System.Math.Pow(150 / element.Hm, 0.2);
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
                        // For example, Hm 300 gives 2^0.1, about 1.072. The 1.1 cap is reached
                        // below an Hm of about 231.
                        if (element.Hm < 600)
                        {
                            double val = System.Math.Pow(600 / element.Hm, 0.1);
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
                        if (element.Hm < 150)
                        {
                            double val = System.Math.Pow(150 / element.Hm, 0.2);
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
            // When Kh is not available, the modified flag is cleared so a stale user edit is not
            // kept.
            if (!element.KhAvailable)
                element.KhModified = false;
        }

        /// <summary>
        /// Nothing runs without an enabled licence. Each step has its own try block, so a failure
        /// is logged and the later steps still run. Anything that escapes is discarded by the outer
        /// catch.
        /// </summary>
        public virtual void Calculate(ConnectionData data)
        {
            try
            {
                // The operation is started under the connection mark before any step writes to the
                // log.
                if (Application.Instance.LicenceEnabled)
                {
                    Log.StartOperation(data.ConMark);


                    //assign m and beta values for connectors
                    ConnectorCalculatedChecker.AssignBetaAndMValues(data.GetGeneral());


                    // Transferred forces are worked out before K, so K sees the current connection
                    // properties.
                    if (data.GetGeneral().ConProperties.TransferedForcesEnabled)
                    {
                        data.GetGeneral().ConProperties.CalculateTransferedForces();
                    }

                    //K(para 8.1.x)
                    try
                    {
                        ConnectorCalculatedChecker.CalculateK(data.GetGeneral().ConProperties);
                    }
                    catch (CalculationArgumentException e1)
                    {
                        Log.WriteError(e1.Item);
                    }
                    catch (Exception e1)
                    {
                        Log.WriteException(e1, data.GetGeneral().ConMark);
                    }

                    //Kef and ALF values
                    try
                    {
                        ConnectorCalculatedChecker.CalculateKefAnfAlpha(data.GetGeneral());

                    }
                    catch (CalculationArgumentException e1)
                    {
                        Log.WriteError(e1.Item);
                    }
                    catch (Exception e1)
                    {
                        Log.WriteException(e1, String.Format(Messages.COULD_NOT_CALCULATE, "Kef, Anef and Alpha Value(for step4: paragraph 8.1.6)"), data.GetGeneral().ConMark);
                    }

                    //Moment
                    try
                    {
                        ConnectorCalculatedChecker.CalculateMomentInConnection(data.GetGeneral());

                    }
                    catch (CalculationArgumentException e1)
                    {
                        Log.WriteError(e1.Item);
                    }
                    catch (Exception e1)
                    {
                        Log.WriteException(e1, String.Format(Messages.COULD_NOT_CALCULATE, "Moment in connection(for step4: paragraph 8.1.6)"), data.GetGeneral().ConMark);
                    }

                    try
                    {
                        // The new factor is computed from the previous result and then stored
                        // back.
                        data.Results.SetWspolczynnikWytezenia(ConnectorCalculatedChecker.CalculateWspolczynnikWytezenia(data.GetGeneral().ConProperties,
                                                                                      data.Results.GetWspolczynnikWytezenia()));

                    }
                    catch (CalculationArgumentException e1)
                    {
                        Log.WriteError(e1.Item);
                    }
                    catch (Exception e1)
                    {
                        Log.WriteException(e1, String.Format(Messages.COULD_NOT_CALCULATE, "Wspołczynnik Stref Inicjacji Pekania"), data.GetGeneral().ConMark);
                    }

                    //Wytwarzanie operacji
                    try
                    {
                        ConnectorCalculatedChecker.CalculateWytwarzanieOperacji(data.GetGeneral());

                    }
                    catch (CalculationArgumentException e1)
                    {
                        Log.WriteError(e1.Item);
                    }
                    catch (Exception e1)
                    {
                        Log.WriteException(e1, String.Format(Messages.COULD_NOT_CALCULATE, "Wytwarzanie operacji"), data.GetGeneral().ConMark);
                    }
                }
                     
            }
            catch (Exception)
            {
            }
        }
	}
}
