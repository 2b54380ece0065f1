using System.Collections.Generic;
using System.IO;
using FeatureTools;
using Xunit;

namespace WoodConnections.Tests
{
    /// <summary>
    /// The licence wrapper of BaseConnectionModule (FeatureTools.ProcessControl) over the LM-X client stand-in, which has
    /// no licence: the checks refuse.
    /// </summary>
    public class FeatureToolsTests
    {
        [Fact]
        public void WithoutLicenceTheFeatureIsNotCheckedOutAndHasNoRecord()
        {
            var control = new ProcessControl("", Path.GetTempPath());

            Assert.False(control.InitialResult);
            Assert.NotEqual(XFormation.LMXDATA.LMX_SUCCESS, control.FGet("").ReturnCode);
            Assert.Null(control.FInfo(""));
            Assert.Equal(string.Empty, control.MarkLicense());
        }

        [Fact]
        public void ReturnCodesReachTheHostAsTheirErrorMessages()
        {
            var shown = new List<FT_MessageEvents_Errors>();
            ProcessControl.MessageErrorProcedure show = shown.Add;
            ProcessControl.ErrorMessageFunction += show;
            try
            {
                ProcessControl.PostError(new ReturnObject(FT_LogEntry.FTL_Default, "", -1, 16u));
                ProcessControl.PostError(new ReturnObject(FT_LogEntry.FTL_Default, "", -1, 8u));
                ProcessControl.PostError(new ReturnObject(FT_LogEntry.FTL_Default, "", -1, 9999u));
            }
            finally
            {
                ProcessControl.ErrorMessageFunction -= show;
            }

            // A network failure and a missing feature are shown; an unfilled result (9999) is not.
            Assert.Equal(new List<FT_MessageEvents_Errors> { FT_MessageEvents_Errors.FT_NetworkError, FT_MessageEvents_Errors.FT_FeatureNotFoundInLicenseFiles }, shown);
        }
    }
}
