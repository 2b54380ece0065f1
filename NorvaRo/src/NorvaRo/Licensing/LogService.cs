/*
 * Records timed operations as text lines in the public LogList. Start stores a label and a start
 * time. EndOK or EndError then appends one line built from the start time, text pieces from
 * Checks.MemoryPatcher.DecryptText, the label and the elapsed TimeSpan, plus a message for errors.
 * Start should precede an end call. Otherwise startTime is default(DateTime), and the elapsed time
 * counts from year 1.
 */
namespace NorvaRo.Licensing
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public partial class LogService
    {
        private DateTime startTime;
        private string operationText;
        public List<string> LogList;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start(string txt)
        {
            operationText = txt;
            // Only one operation is tracked, so a second Start replaces the first one's label and
            // time.
            startTime = GetCurrentTime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndOK()
        {
            List<string> list = this.LogList;
            object[] parts = new object[5];
            // The start time is formatted with the current culture's default DateTime format.
            parts[0] = this.startTime.ToString();
            parts[1] = Checks.MemoryPatcher.DecryptText(3466);
            parts[2] = this.operationText;
            parts[3] = Checks.MemoryPatcher.DecryptText(3480);
            // A start at 10:00:00 and an end at 10:00:02.5 concatenates as 00:00:02.5000000.
            parts[4] = (object) GetCurrentTime().Subtract(this.startTime);
            list.Add((string) JoinParts((object) parts));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndError(string txt)
        {
            List<string> list = this.LogList;
            object[] parts = new object[7];
            parts[0] = this.startTime.ToString();
            parts[1] = Checks.MemoryPatcher.DecryptText(3508);
            parts[2] = this.operationText;
            parts[3] = Checks.MemoryPatcher.DecryptText(3522);
            // This reads DateTime.Now directly instead of GetCurrentTime, which gives the same
            // clock.
            parts[4] = (object) DateTime.Now.Subtract(this.startTime);
            parts[5] = Checks.MemoryPatcher.DecryptText(3552);
            // A null txt adds nothing, because string.Concat treats null elements as empty.
            parts[6] = txt;
            list.Add((string) JoinParts((object) parts));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogService()
        {
            // LogList is created first, so end calls find it non-null unless a caller reassigns
            // the public field.
            LogList = new List<string>();
            RegisterInstance((object) this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinParts(object l)
        {
            // Each part is turned into text with ToString and joined in array order with no
            // separator.
            return string.Concat((object[]) l);
        }
    }
}
