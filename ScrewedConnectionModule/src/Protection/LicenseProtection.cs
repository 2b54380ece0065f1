/*
 * Decrypts two embedded resources once each into static byte tables and answers lookups against
 * them. Lic reads a four-byte offset from the check table and tests whether the assembly's own
 * file holds the byte 128 at that offset. Resou reads a length-prefixed UTF-16 string from the
 * string table. Both tables and the file bytes are loaded on first use and cached in static
 * fields, so later calls only index into arrays; def3ni32 finds the file path that ReadFile loads
 * whole.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace ScrewedConnectionModule.Protection
{
    internal partial class LicenseProtection
    {
        void Noop()
        {
        }

        /// <summary>
        /// Returns true only when the assembly file byte at the offset stored at
        /// checkTable[ii..ii+3] equals 128. If those four bytes can't be read, oi stays 0 and
        /// offset 0 is tested instead; an offset outside the file gives false.
        /// </summary>
        static internal bool Lic(int ii)
        {
            // check license, protect for impose
            if (checkTable.Length == 0)
            {
                //Read embede resource file
                System.IO.BinaryReader myBinaryReader = new System.IO.BinaryReader(typeof(LicenseProtection).Assembly.GetManifestResourceStream("f9262435-b91d-4bb4-80f2-970d373e310a"));
                // GetManifestResourceStream returns null for an unknown name, and the BinaryReader
                // constructor then throws outside any try, so the exception leaves Lic.
                myBinaryReader.BaseStream.Position = 0L;
                byte[] sAssArray = myBinaryReader.ReadBytes((int)myBinaryReader.BaseStream.Length);

                // key bytes (placeholder)
                byte[] bKey = new byte[32];
                // vector bytes (placeholder)
                byte[] bIV = new byte[16];

                // A strong-named assembly's token is eight bytes; they fill the odd IV positions 1
                // to 15, and the even positions stay zero. Without a token the IV stays as
                // allocated.
                byte[] sPubTokenBytes = typeof(LicenseProtection).Assembly.GetName().GetPublicKeyToken();
                if (sPubTokenBytes != null && sPubTokenBytes.Length > 0)
                {
                    bIV[1] = sPubTokenBytes[0];
                    bIV[3] = sPubTokenBytes[1];
                    bIV[5] = sPubTokenBytes[2];
                    bIV[7] = sPubTokenBytes[3];
                    bIV[9] = sPubTokenBytes[4];
                    bIV[11] = sPubTokenBytes[5];
                    bIV[13] = sPubTokenBytes[6];
                    bIV[15] = sPubTokenBytes[7];
                }

                // RijndaelManaged defaults to a 128-bit block and PKCS7 padding, which matches the
                // 16-byte IV; a 32-byte key selects a 256-bit key size.
                RijndaelManaged rjndl = new RijndaelManaged();
                rjndl.Mode = CipherMode.CBC;
                ICryptoTransform transform = rjndl.CreateDecryptor(bKey, bIV);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
                cryptoStream.Write(sAssArray, 0, sAssArray.Length);
                // Must run before ToArray, because it decrypts the last block and strips its
                // padding. Bad padding throws CryptographicException here.
                cryptoStream.FlushFinalBlock();
                // The cache test is Length == 0, so a resource that decrypts to nothing is
                // decrypted again on every call.
                checkTable = memoryStream.ToArray();
                memoryStream.Close();
                cryptoStream.Close();
                myBinaryReader.Close();
            }

            if (assemblyBytes.Length == 0)
            {
                // If def3ni32 finds no existing file it returns "", and opening that path throws
                // from ReadFile.
                assemblyBytes = ReadFile(def3ni32(typeof(LicenseProtection).Assembly).ToString());
            }

            int oi = 0;
            try
            {
                byte[] btr = new byte[4];
                // BitConverter uses machine byte order: on little-endian hardware bytes 10 00 00
                // 00 give offset 10.
                btr[0] = checkTable[ii];
                btr[1] = checkTable[ii + 1];
                btr[2] = checkTable[ii + 2];
                btr[3] = checkTable[ii + 3];

                // byte[] array bytes To int
                oi = BitConverter.ToInt32(btr, 0);
            }
            catch
            { }

            try
            {
                if (assemblyBytes[oi] == (int)128)
                {
                    return true;
                }
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// The string table holds, at offset ii, a four-byte length in bytes followed by that many
        /// UTF-16LE bytes. For example, length bytes 06 00 00 00 at ii = 8 copy bytes 12 to 17 and
        /// give three characters.
        /// </summary>
        static internal String Resou(int ii)
        {
            //Get data/ read embed resource file
            if (stringTable.Length == 0)
            {
                System.IO.BinaryReader myBinaryReader = new System.IO.BinaryReader(typeof(LicenseProtection).Assembly.GetManifestResourceStream("5beb2022-2f54-4db8-893a-0157bc7749b6"));
                myBinaryReader.BaseStream.Position = 0L;
                byte[] cKMIplgntiPIDbyteAssembly = (Byte[])myBinaryReader.ReadBytes((int)myBinaryReader.BaseStream.Length);

                // key bytes (placeholder)
                byte[] bKey = new byte[32];
                // vector bytes (placeholder)
                byte[] bIV = new byte[16];

                byte[] sPubTokenBytes = typeof(LicenseProtection).Assembly.GetName().GetPublicKeyToken();
                if (sPubTokenBytes != null && sPubTokenBytes.Length > 0)
                {
                    bIV[1] = sPubTokenBytes[0];
                    bIV[3] = sPubTokenBytes[1];
                    bIV[5] = sPubTokenBytes[2];
                    bIV[7] = sPubTokenBytes[3];
                    bIV[9] = sPubTokenBytes[4];
                    bIV[11] = sPubTokenBytes[5];
                    bIV[13] = sPubTokenBytes[6];
                    bIV[15] = sPubTokenBytes[7];
                }

                RijndaelManaged rjndl = new RijndaelManaged();
                rjndl.Mode = CipherMode.CBC;
                ICryptoTransform transform = rjndl.CreateDecryptor(bKey, bIV);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
                cryptoStream.Write(cKMIplgntiPIDbyteAssembly, 0, cKMIplgntiPIDbyteAssembly.Length);
                cryptoStream.FlushFinalBlock();
                stringTable = memoryStream.ToArray();
                memoryStream.Close();
                cryptoStream.Close();
                myBinaryReader.Close();
            }

            // This read is outside the try, so an ii too close to the end throws to the caller
            // instead of returning "".
            int length = BitConverter.ToInt32(stringTable, ii);

            try
            {
                int startIndex = (int)ii + 4;

                // A negative length makes this allocation throw, and a length past the table end
                // makes Array.Copy throw; both are caught and give "".
                byte[] byKey = new byte[length];
                Array.Copy(stringTable, startIndex, byKey, 0, length);
                return (String)Encoding.Unicode.GetString(byKey, 0, byKey.Length);
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// Reads the whole file into one array sized from the stream length cast to int.
        /// </summary>
        private static byte[] ReadFile(string filePath)
        {
            byte[] buffer;
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                int index = 0;
                long length = fs.Length;
                int count = (Int32)length;
                buffer = new byte[count];
                // Read may return fewer bytes than requested, so the loop advances index and
                // reduces count until the buffer is full.
                while (count > 0)
                {
                    int n = fs.Read(buffer, index, count);
                    index += n; count -= n;
                }
            }
            return buffer;
        }

        private byte[] importkey3l32aarry()
        {



            return null;
        }


        private byte[] importvector3l32aarry()
        {
            return null;

        }

        private byte[] importkey3i32aarry()
        {
            return null;

        }

        private byte[] importvector3i32aarry()
        {

            return null;

        }


        /// <summary>
        /// Both branches return the same two-byte array, so the result does not depend on the
        /// license string.
        /// </summary>
        private byte[] importkey2l32aarry()
        {
            string license = "{11111-22222-30001-00001}";
            if (license.Length > 0)
            {
                return new byte[] { 1, 2 };
            }
            return new byte[] { 1, 2 };
        }


        private byte[] importkey2i32aarry()
        {
            string license = "{11111-22222-30001-00002}";
            if (license.Length > 0)
            {
                return new byte[] { 1, 2 };
            }
            return new byte[] { 1, 2 };

        }

        internal byte[] importvector2l32aarry()
        {
            string license = "{11111-22222-40001-00001}";
            if (license.Length > 0)
            {
                return new byte[] { 1, 2 };
            }
            return new byte[] { 1, 2 };

        }


        internal byte[] importvector2i32aarry()
        {
            string license = "{11111-22222-40001-00002}";
            if (license.Length > 0)
            {
                return new byte[] { 1, 2 };
            }
            return new byte[] { 1, 2 };

        }



        /// <summary>
        /// Win32 BOOL results are declared as int: nonzero means success, and
        /// lpNumberOfBytesWritten reports the bytes copied.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern int WriteProcessMemory(IntPtr hProcess, IntPtr lpBaseAddress, [In, Out] byte[] lpBuffer, uint nSize, out IntPtr lpNumberOfBytesWritten);
        [DllImport("kernel32.dll")]
        static extern int ReadProcessMemory(IntPtr hProcess, IntPtr lpBaseAddress, [In, Out]
    byte[] lpBuffer, UInt32 nSize, out IntPtr lpNumberOfBytesRead);

        [DllImport("kernel32.dll")]
        static extern IntPtr OpenProcess(uint dwDesiredAccess, int bInheritHandle,
    uint dwProcessId);
        [DllImport("kernel32.dll")]
        private static extern int CloseHandle(IntPtr hObject);


        /// <summary>
        /// An empty array means "not loaded yet"; Lic and Resou fill these on first use and read
        /// only from them afterwards.
        /// </summary>
        static byte[] assemblyBytes = new byte[0];
        static byte[] checkTable = new byte[0];
        static byte[] stringTable = new byte[0];
        static byte[] extraTable = new byte[0];

        static IntPtr p = new IntPtr();

        static IntPtr pv = new IntPtr();
        static Object ck = new string[0];
        static int[] pk = new int[0];
        static int pkrlt = 1;







        static bool licensed = false;

        static SortedList cpl = new SortedList();
        static int intvalue = 0;
        static Int64 int64value = 0;

        public LicenseProtection()
        {
        }

        /// <summary>
        /// Decodes Base64 and reads the bytes as UTF-16LE; for example "QQA=" gives bytes 41 00,
        /// which is "A". Input that isn't valid Base64 throws FormatException to the caller.
        /// </summary>
        static internal String Lice(string strpid)
        {
            byte[] encbt1 = (byte[])Convert.FromBase64String(strpid);
            return Encoding.Unicode.GetString(encbt1, 0, encbt1.Length);

        }

        /// <summary>
        /// Returns the first candidate path that exists on disk, trying in turn Assembly.Location,
        /// the CodeBase URI and a reflected Location property; each failure is swallowed and "" is
        /// the final fallback. The result is typed object, so Lic calls ToString on it.
        /// </summary>
        internal static object def3ni32(object oi)
        {
            string currentAssemblyFile;
            try
            {
                currentAssemblyFile = ((Assembly)oi).Location;
                if (File.Exists(currentAssemblyFile))
                {
                    return currentAssemblyFile;
                }
            }
            catch
            { }
            try
            {
                currentAssemblyFile = ((Assembly)oi).GetName().CodeBase.ToString().Replace("file:///", "");
                if (File.Exists(currentAssemblyFile))
                {
                    return currentAssemblyFile;
                }
            }
            catch
            { }
            try
            {
                // Reads Location by reflection, so this step also works for any argument that has
                // a public Location property, not only an Assembly.
                currentAssemblyFile = oi.GetType().GetProperty("Location").GetValue(oi, new object[0]).ToString();
                if (File.Exists(currentAssemblyFile))
                {
                    return currentAssemblyFile;
                }
            }
            catch
            { }
            return "";
        }
    }
}
