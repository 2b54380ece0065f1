/*
 * Appends one length-prefixed record to Lic.bin in the working folder, creating both if absent;
 * any exception ends the save silently.
 */
using System.IO;
using ExCommon;

namespace LicenseFileStorage
{
    class FileStorage
    {
        static string LicenseFilePath =>CommonComponents.Data.DataHelper.WorkingFolderPath + "\\Lic.bin";

        public static void Save(byte[] a)
        {
            try
            {
                Directory.CreateDirectory(CommonComponents.Data.DataHelper.WorkingFolderPath);
                FileStream Fs = File.Open(LicenseFilePath, FileMode.OpenOrCreate, FileAccess.Write);  // Устанавливаем связанную с файлом поточную переменную
                // Seeking to the end makes each save append instead of overwriting earlier
                // records.
                Fs.Seek(Fs.Length, SeekOrigin.Begin);
                BinaryWriter Bw = new BinaryWriter(Fs);
                // Four little-endian length bytes precede the data, so a 3-byte array adds 7
                // bytes.
                Bw.Write(a.Length);
                Bw.Write(a);
                Bw.Flush();
                Bw.Close();
                Fs.Close();
            }
            catch
            {
                return;
            }
        }
    }
}
