/*
 * Registers one activation module for a product with a CProtG object, runs its init, type, manage
 * and check calls, and turns the outcome into an integer code. ProtectionFailed picks a scale
 * index from the branch taken. It passes the full version, the factors list and the dots count,
 * which serves as the multiplier factor, to CompareCodeCalculator.ComputeCode. CalcCompareCode
 * instead sets the calculator's static Factor and Position and lets SwapAndCompute reorder the
 * scales list.
 */
using VersionChecks;
using System.Collections.Generic;

namespace NorvaRo.Licensing
{
    public static class ProtectionExecute
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReducedVersion(string version, int dots)
        {
            int start = 0, currdots = 0;

            if (string.IsNullOrWhiteSpace(version))
            {
                return version;
            }

            start = 0;

            // A one-character version yields an empty string, because start is still zero.
            if (version.Length <= 1)
            {
                return version.Substring(0, start);
            }

            currdots = 0;

            // Each pass moves start to the next dot, or keeps it when no dot is left. For example,
            // "1.2.3" with dots 2 moves start to 1 and then 3, returning "1.2", and dots 0 returns
            // an empty string.
            while (currdots < dots)
            {
                start = System.Math.Max(version.IndexOf('.', start + 1), start);
                currdots++;
            }

            return version.Substring(0, start);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ProtectionFailed(ref Interface.CProtG prot, ref ProdValues.ProtStructVProd protStruct,
            string prodName, string prodCode, string modCode, 
            string version, string cultureName, int dots, IList<int> factors)
        {
            int index = 0;

            protStruct.PROD_NAME = prodName;

            // The product code is static, so this call overwrites it for every ProtStructVProd
            // instance.
            ProdValues.ProtStructVProd.PROD_CODE = prodCode;
            protStruct.MOD_NUM = 1;
            protStruct.MOD_CODES = new string[1]{
                modCode
            };
            protStruct.MOD_NAMES_PL = new string[1]{
				"Norvaro - Aktywacja"
            };
            protStruct.MOD_NAMES_FR = new string[1]{
				"Norvaro - Activation"
            };
            protStruct.MOD_NAMES_EN = new string[1]{
				"Norvaro - Activation"
            };
            protStruct.MOD_NAMES_RU = new string[1]{
				"Norvaro - Activation"
            };
            protStruct.MOD_CODE_VAL = new bool[1] { false };

            protStruct.PROD_VER_CUR_VAL = ProtectionExecute.ReducedVersion(version, dots);
            protStruct.PROD_TRIAL_DAYS = 30;

            // The new object is written back through the ref parameter, so the caller keeps it.
            prot = new Interface.CProtG(cultureName, protStruct);

            if (prot.CProtGInit())
            {
                if (prot.CProtGCheck(modCode) == false)
                {
                    // The remainder binds before the addition, so with index 0 and five factors
                    // the scale index is 3. An empty factors list throws DivideByZeroException.
                    return CompareCodeCalculator.ComputeCode(version, factors, dots, index + 3 % factors.Count);
                }
            }
            else
            {
                if (prot.CProtGType() != ProtStruct.PROT_TYP.PROT_TYP_NETWORK_INACTIVE)
                {
                    if (prot.CProtGManage())
                    {
                        if (prot.CProtGCheck(modCode) == false)
                        {
                            // With five factors this branch uses scale index 4.
                            return CompareCodeCalculator.ComputeCode(version, factors, dots, index + 9 % factors.Count);
                        }
                    }
                    else
                    {
                        return CompareCodeCalculator.ComputeCode(version, factors, dots, index + 1 % factors.Count);
                    }
                }
            }

            // Every path not returned above, including the network-inactive type, uses scale index
            // 0.
            return CompareCodeCalculator.ComputeCode(version, factors, dots, index + 0 % factors.Count);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int CalcCompareCode(IList<int> scales, string version, int position, int factor)
        {
            // Both statics must be set before SwapAndCompute runs, because it reads them.
            CompareCodeCalculator.Factor = factor;
            CompareCodeCalculator.Position = position;

            return CompareCodeCalculator.SwapAndCompute(version, scales);
        }
    }
}
