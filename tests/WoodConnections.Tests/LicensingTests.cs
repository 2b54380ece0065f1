using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using NorvaRo.Licensing;
using NorvaRo.Licensing.Interface;
using NorvaRo.Licensing.ProdValues;
using Xunit;

namespace WoodConnections.Tests
{
    /// <summary>
    /// The licence code shows WinForms dialogs and message boxes, which need an X display under
    /// Mono (run the tests under xvfb-run). Without one these tests are skipped. Every dialog that
    /// opens is closed (Cancel) by a timer, as a user closing it would.
    /// </summary>
    public class LicensingTests
    {
        private const string Version = "2.0.1";
        private const int Dots = 2;

        public sealed class DisplayFactAttribute : FactAttribute
        {
            public DisplayFactAttribute()
            {
                if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                    Skip = "WinForms needs an X display under Mono: run the tests under xvfb-run.";
            }
        }

        internal static T CloseDialogsWhile<T>(Func<T> call)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            var closer = new System.Windows.Forms.Timer { Interval = 300 };
            closer.Tick += delegate
            {
                var open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                    open.Add(form);
                foreach (Form form in open)
                    form.Close();
            };
            closer.Start();
            try
            {
                return call();
            }
            finally
            {
                closer.Stop();
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void CompareCodeUsesTheScaleAtThePositionAndSwapsTheList()
        {
            var scales = new List<int> { 7, 5 };

            // Scale 5, factor 2, version 1.2.3: multiplier 2*5*3 = 30, ((1*30+2)*30+3)*30.
            Assert.Equal(28890, ProtectionExecute.CalcCompareCode(scales, "1.2.3", 1, 2));
            Assert.Equal(new[] { 5, 7 }, scales);
        }

        [DisplayFact]
        public void StartCheckWithoutTokenOrLicenceReturnsTheFailureCode()
        {
            var factors = new List<int> { 3, 5, 7, 11, 13 };
            CProtG prot = null;
            var product = new ProtStructVProd();

            int code = CloseDialogsWhile(() => ProtectionExecute.ProtectionFailed(ref prot, ref product,
                "WoodConnections", "WC-TEST-" + Guid.NewGuid().ToString("N"), "WC-BOLT", Version, "en-US", Dots, factors));

            // No licence file and no token: init fails, the licence dialog is closed without a
            // licence, and the code is the "manage cancelled" one, not the one callers accept.
            Assert.Equal(ProtectionExecute.CalcCompareCode(new List<int>(factors), Version, 1, Dots), code);
            Assert.NotEqual(ProtectionExecute.CalcCompareCode(new List<int>(factors), Version, 0, Dots), code);
            Assert.False(prot.CProtGCheck("WC-BOLT"));
            Assert.Equal(ProtStruct.PROT_TYP.PROT_TYP_ERROR, prot.CProtGType());
        }

        [DisplayFact]
        public void ActivationThroughProtToolsIsRefused()
        {
            var product = new ProtStructVProd
            {
                PROD_NAME = "WoodConnections", MOD_NUM = 1, MOD_CODES = new[] { "WC-BOLT" },
                MOD_CODE_VAL = new[] { false }, PROD_VER_CUR_VAL = "2.0"
            };
            ProtStructVProd.PROD_CODE = "WC-TEST-" + Guid.NewGuid().ToString("N");
            var tools = new ProtTools(new ProtStruct(), product);
            ProtStruct.USER_CODE_VAL = "USER-1";

            // The activation stops at the hardware id (its WMI query path is a hidden string) and
            // takes the "no internet" branch, which answers 1: not activated.
            Assert.Equal(1, CloseDialogsWhile(() => tools.ActivateProt()));
        }
    }
}
