using System;

namespace ExCommon
{
    /// <summary>
    /// Класс для работы с памятью
    /// </summary>
    public class ZeroMem
    {
        /// <summary>
        /// Обнуление массива из указанного размера
        /// </summary>
        /// <param name="tData"> Обнуляемый массив</param>
        /// <param name="Count"> Размер обнуляемого массива</param>
        /// <param name="Offset"> Отступ</param>
        public static void ZeroMemory(ref byte[] tData, int Count, int Offset)
        {
            while (--Count >= 0) tData[Count + Offset] = 0;
        }
        /// <summary>
        /// Обнуление массива из указанного размера
        /// </summary>
        /// <param name="tData"> Обнуляемый массив</param>
        /// <param name="Count"> Размер обнуляемого массива</param>
        public static void ZeroMemory(ref byte[] tData, int Count)
        {
            ZeroMemory(ref tData, Count, 0);
        }

        /// <summary>
        /// Копирование строки в массив
        /// </summary>
        /// <param name="dest"> Массив назначения</param>
        /// <param name="offset"> Смещение в массиве назначения</param>
        /// <param name="src"> Копируемая строка</param>
        public static void StrCopy(ref byte[] dest, UInt32 offset, string src)
        {
            for (int i = 0; i < src.Length; i++)
                dest[i + offset] = (byte)src[i];
        }
        /// <summary>
        /// Копирование строки в массив
        /// </summary>
        /// <param name="dest"> Массив назначения</param>
        /// <param name="src"> Копируемая строка</param>
        public static void StrCopy(ref byte[] dest, string src)
        {
            ZeroMem.StrCopy(ref dest, 0, src);
        }
        /// <summary>
        /// Чтение из определенного места
        /// </summary>
        /// <param name="Dest"> Массив назначения</param>
        /// <param name="Src"> Массив чтения</param>
        /// <param name="OffsetDest"> Смещение массива назначения</param>
        /// <param name="OffsetSrc"> Смещение массива чтения</param>
        /// <param name="Count"> Количество</param>
        public static void CopyTable(ref byte[] Dest, byte[] Src, int OffsetDest, int OffsetSrc, int Count)
        {
            // Copies from the last byte down; a Count of 0 or less copies nothing. Within one
            // array the result is right only if OffsetDest is not below OffsetSrc.
            while (--Count >= 0)
            {
                Dest[Count + OffsetDest] = Src[Count + OffsetSrc];
            }
        }
        /// <summary>
        /// Копирование массива
        /// </summary>
        /// <param name="Dest"> Массив назначения</param>
        /// <param name="Src"> Массив чтения</param>
        /// <param name="Count"> Количество</param>
        public static void CopyTable(ref byte[] Dest, byte[] Src, int Count)
        {
            // Copies the first Count bytes to the same positions.
            ZeroMem.CopyTable(ref Dest, Src, 0, 0, Count);
        }


        /// <summary>
        /// Вывод на кончоль по 16 байт 
        /// </summary>
        /// <param name="Data"> Выводимый массив</param>
        public static void Print16(byte[] Data)
        {
            byte i = 0;
            // Needs at least 16 bytes. Values print in decimal with no separator, so 1,23 and 12,3
            // both show as 123.
            for (; i < 16; ) Console.Write("{0}", Data[i++]);
            Console.Write("·");
        }



    }
}
