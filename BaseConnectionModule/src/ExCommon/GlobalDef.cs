/*
 * Holds shared constants: a byte equal to 5 and two static read-only tables, one of text labels
 * and one of byte values.
 */
using System;

namespace ExCommon
{
    public class GlobalDef
    {
        public const byte PASS_NO = 5;


        /// <summary>
        /// Holds 27 labels; readonly fixes only the array reference, so its elements remain
        /// writable.
        /// </summary>
        public static readonly string[] TokenInfoTextTbl =
{
  "500 wsn",
  "000 wsn",
  "Super Team",
  "BIM Champion",
  "External Order",
  "Internal Order",
  "Wizard plus",
  "Pro+",
  "Wizard",
  "Pro",
  "Staff",
  "Student",
  "Betta",
  "Download",
  "Demo",
  "Low",
  "wsn+buffer",
  ".Dynamic",
  ".Column",
  ".Ref",
  ".Array",
  ".Buffer",
  ".Block",
  ".COM",
  ".HTTP",
  "<error>",
  "<reject info>"
};

        /// <summary>
        /// Values rise from 0 to 190.
        /// </summary>
        public static readonly byte[] TokenInfoOffsetTbl = {
         0,1,17,22,31,42,55,65,71,76,80,87,91,97,102,108,116,124,133,
         138,144,149,156,162,169,174,183,188,190 };
    }
}
