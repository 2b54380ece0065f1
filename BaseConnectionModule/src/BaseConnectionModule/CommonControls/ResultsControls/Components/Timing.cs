using System;
using System.Diagnostics;

namespace BaseConnectionModule.CommonControls.ResultsControls.Components
{
    /// <summary>
    /// Marks named points of the results page build in the trace output, with the time reached.
    /// </summary>
    public static class Timing
    {
        public const string buildResComponentsPoint = "buildResComponents";

        public static void StartPoint(string point)
        {
            Trace.WriteLine(string.Format("Timing: {0} {1:HH:mm:ss.fff}", point, DateTime.Now));
        }
    }
}
