/*
 * Holds process-wide static state: version fields, a token handle with its info table, 16-byte in
 * and out data buffers with their keys, a session key, an error count and a serial number, plus
 * wrappers that pass timing calls to LibWrap.
 */
using Microsoft.Win32;

namespace ExCommon
{
    public class MainDef
    {
        public static uint Ver;
        public static uint SubVer;
        public static uint APIVer;
		public static uint Status;
        public static uint TokenH;
        public static uint[] TokenInfoTbl = new uint[9];
        public static uint TokenInfoTblSize;
        public static uint OutKey;
        public static byte[] OutDataA = new byte[16];
        public static byte[] OutDataB = new byte[16];
        public static uint InKey;
        public static byte[] InDataA = new byte[16];
        public static byte[] InDataB = new byte[16];
        public static byte[] SessionKey = new byte[16];
        public static byte ErrCnt = 0;
        /// <summary>
        /// Set once during the type's static initialization, not per instance; the tick count wraps
        /// to zero after about 49.7 days.
        /// </summary>
        public static uint Time = LibWrap.GetTickCount();
        public static byte[] SerialNr = new byte[4];
		public MainDef()
		{
		}
		public static uint GetTickCount()
		{ 
            return LibWrap.GetTickCount();
		}
		public static void Sleep(uint dwMiliseconds)
		{
            LibWrap.Sleep(dwMiliseconds);
		}
    }
}
