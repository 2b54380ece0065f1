/*
 * Builds readable licensing and host diagnostics, and reads an identifier from the hardware token.
 * GetSystemInfo fills a fixed array with labelled lines taken from protState, ProtStruct and
 * prodVal, then adds the user identity, OS, runtime and processor details; callers should read
 * only the first len entries. ReadSerialKey works through shared fields (DongleHandle, TokenData,
 * SerialBytes and the version fields) with the token library. It stores the composed key in
 * SerialKey and also returns it.
 */
using System;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace NorvaRo.Licensing
{
    /// <summary>
    /// Доступ и проверка работи защити ИТ
    /// </summary>
    public partial class ProtTools
    {
        /// <summary>
        /// Информация о защите и версии соответствующей
        /// защите ключа
        /// </summary>
        /// <param name="info"></param>
        /// <param name="len"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetSystemInfo(out string[] info, out int len)
        {
            // len serves both as the write cursor and as the count handed back; slots from len to
            // 49 stay null.
            len = 0;
            // The method writes 17 fixed lines plus one per module, so MOD_NUM above 33 overruns
            // the 50 slots and throws IndexOutOfRangeException inside the loop.
            info = new string[50];

            //информация о юзере
            info[len++] = (string)ConcatStrings(Checks.MemoryPatcher.DecryptText(4746), protState.USER_NAME_VAL);
            // The time is formatted with the explicitly created culture, so the date text does not
            // follow the thread's current culture.
            info[len++] = (string)ConcatStrings(Checks.MemoryPatcher.DecryptText(4786), GetCurrentTime().ToString((IFormatProvider)CreateSpecificCulture(Checks.MemoryPatcher.DecryptText(4826))));

            //информация о типе защиты 
            info[len++] = (string)ConcatObjects(Checks.MemoryPatcher.DecryptText(4840), ProtStruct.PROD_PROTTYP_VAL);

            //выводим название защиты спец. текстом
            info[len++] = string.Concat(Checks.MemoryPatcher.DecryptText(4880), prodVal.PROD_NAME);

            //Информация о текущих версиях продукта
            info[len++] = (string)ConcatThreeStrings(Checks.MemoryPatcher.DecryptText(4920), prodVal.PROD_VER_CUR_VAL, protState.VERSION_IS_OK ? "" : Checks.MemoryPatcher.DecryptText(4960));

            // Each branch writes exactly one line, so the fixed line count is the same for every
            // license type.
            if (ProtStruct.PROD_PROTTYP_VAL != ProtStruct.PROT_TYP.PROT_TYP_TRIAL)
            {
                //информация о серийном номере
                info[len++] = (string)ConcatStrings(Checks.MemoryPatcher.DecryptText(4982), ProtStruct.USER_CODE_VAL);
            }
            else
            {//данные для триальной защиты
                info[len++] = Checks.MemoryPatcher.DecryptText(5022);
            }

            //данные для обмена с ключом
            info[len++] = (string)ConcatStrings(Checks.MemoryPatcher.DecryptText(5072), BoxBoolean(ProtStruct.PROD_PROTTYP_VAL == ProtStruct.PROT_TYP.PROT_TYP_DONGLE));
            // The label and value pairs are concatenated in the order month, day, year.
            info[len++] = (string)ConcatStringArray(new string[]
            {
                Checks.MemoryPatcher.DecryptText(5112), protState.PROD_DAT_MONTH_0,
                Checks.MemoryPatcher.DecryptText(5152), protState.PROD_DAT_DAY_0,
                Checks.MemoryPatcher.DecryptText(5158), protState.PROD_DAT_YEAR_0
            });
            info[len++] = (string)ConcatStrings(Checks.MemoryPatcher.DecryptText(5164), protState.PROD_DATE_VAL);
            // DATE_IS_OK is checked first; only when it is false does DATE_REV choose between the
            // two remaining labels.
            info[len++] = string.Concat(Checks.MemoryPatcher.DecryptText(5204),
                protState.DATE_IS_OK ? Checks.MemoryPatcher.DecryptText(5280) :
                (protState.DATE_REV ? Checks.MemoryPatcher.DecryptText(5262) : Checks.MemoryPatcher.DecryptText(5244)));

            //информация о версиях
            info[len++] = (string)ConcatStrings(Checks.MemoryPatcher.DecryptText(5288), protState.PROD_VER_MAX_VAL);

            for (int i = 0; i < prodVal.MOD_NUM; i++)
            {
                // The UI culture is read again on each pass and selects which module-name array
                // (PL, FR, RU, or EN as the fallback) is used. Each array is indexed by the same i
                // as MOD_CODE_VAL, so all of them need at least MOD_NUM entries.
                string cultureName = (string)GetCultureName(GetThreadUICulture(GetCurrentThread()));

                if (cultureName != null && cultureName == Checks.MemoryPatcher.DecryptText(5328))
                {
                    info[len++] = (string)ConcatStrings(new object[] { Checks.MemoryPatcher.DecryptText(5370), prodVal.MOD_NAMES_PL[i], Checks.MemoryPatcher.DecryptText(5410), prodVal.MOD_CODE_VAL[i] });
                }
                else if (cultureName != null && AreStringsEqual(cultureName, Checks.MemoryPatcher.DecryptText(5342)))
                {
                    info[len++] = (string)ConcatStrings(new object[] { Checks.MemoryPatcher.DecryptText(5420), prodVal.MOD_NAMES_FR[i], Checks.MemoryPatcher.DecryptText(5460), prodVal.MOD_CODE_VAL[i] });
                }
                else if (cultureName != null && AreStringsEqual(cultureName, Checks.MemoryPatcher.DecryptText(5356)))
                {
                    info[len++] = (string)ConcatStrings(new object[] { Checks.MemoryPatcher.DecryptText(5470), prodVal.MOD_NAMES_RU[i], Checks.MemoryPatcher.DecryptText(5510), prodVal.MOD_CODE_VAL[i] });
                }
                else
                {
                    info[len++] = (string)ConcatStrings(new object[] { Checks.MemoryPatcher.DecryptText(5520), prodVal.MOD_NAMES_EN[i], Checks.MemoryPatcher.DecryptText(5560), prodVal.MOD_CODE_VAL[i] });
                }
            }

            info[len++] = string.Concat(Checks.MemoryPatcher.DecryptText(5570), (string)GetIdentityName(GetCurrentIdentity()));

            var osVersion = (OperatingSystem)GetOSVersion();
            info[len++] = string.Concat(Checks.MemoryPatcher.DecryptText(5610), (string)GetOSVersionString(osVersion));
            info[len++] = string.Concat(Checks.MemoryPatcher.DecryptText(5650), GetRuntimeVersion().ToString());
            info[len++] = (string)ConcatObjects(Checks.MemoryPatcher.DecryptText(5690), Environment.ProcessorCount);
            info[len++] = (string)ConcatStrings(Checks.MemoryPatcher.DecryptText(5730), Is64BitOperatingSystem() ? Checks.MemoryPatcher.DecryptText(5784) : Checks.MemoryPatcher.DecryptText(5770));
            info[len++] = string.Concat(Checks.MemoryPatcher.DecryptText(5794), Is64BitProcess() ? Checks.MemoryPatcher.DecryptText(5848) : Checks.MemoryPatcher.DecryptText(5834));
        }

        /// <summary>
        /// Получить ID-код железа защиты.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ReadSerialKey()
        {
            // The version fields are filled by reference before the search; this method does not
            // read them afterwards.
            GardaRix.TeleToken.TVTT_GetVersion(ref VersionMajor, ref VersionMinor, ref VersionBuild);

            // length starts at 9 and is passed by reference, so the find call may change it;
            // TokenData is passed through its first element.
            uint length = 9;
            uint iFind = GardaRix.TeleToken.TVTT_FindToken(ref DongleHandle,
                10, MagicKey,
                255, TokenSelector,
                ref length, ref TokenData[0]);

            GardaRix.TeleToken.TVTT_StartSession(DongleHandle, 10);

            // This result is tested only after the session has started; when it matches, SerialKey
            // is left unchanged and the serial number is never read.
            if (iFind == 0x0600)
            {//ошибка защиты
                return "";
            }

            GardaRix.TeleToken.TVTT_GetSerialNr(DongleHandle, 10, ref SerialBytes[0]);
            // The session is ended and the handle freed before the key is built, so only the
            // buffered SerialBytes and TokenData feed the result.
            EndTeleSession(DongleHandle);
            FreeTeleToken(DongleHandle);

            // Only the first four SerialBytes are used, written in decimal with no gaps. For
            // example, 12, 0, 7, 255 and TokenData[0] of 3 give "1207255", then the separator
            // text, then "3".
            SerialKey = (string)ConcatStringArray(new string[]
            {
                SerialBytes[0].ToString(),
                SerialBytes[1].ToString(),
                SerialBytes[2].ToString(),
                SerialBytes[3].ToString(),
                Checks.MemoryPatcher.DecryptText(5858),
                TokenData[0].ToString()
            });

            // The composed key is passed to ShowMessage before it is returned.
            ShowMessage(SerialKey);

            return SerialKey;
        }
    }
}
