/*
 * Provides ProcessControl's static helpers, most of which take loosely typed object arguments,
 * cast them to the concrete types they need and forward to a .NET library call or another member
 * of the class. Each helper is marked NoInlining, so it always stays a separate call. Emit builds
 * a dynamic type at run time: its constructor fills a private string dictionary from pairs of
 * looked-up texts, and its single method returns the entry for a given key. Two instance methods
 * pick texts from arrays, using an index computed from an enum resolved by token.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using BaseConnectionModule.Protection;
using PLogTools;

namespace FeatureTools
{
    public partial class ProcessControl : IStorage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("Not finished yet, do not use it", false)]
        public static Type Emit()
        {
            // Every text used by this method comes from the same numeric-id lookup; bff receives
            // the assembly name together with one of those texts.
            AssemblyName asemblyName = new AssemblyName();
            bff(asemblyName, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(43140));
            AppDomain appdomain = AppDomain.CurrentDomain;
            // The assembly is defined with Run access only, so it lives in memory and is never
            // saved; each call to Emit defines another assembly and another type.
            AssemblyBuilder asemblyBulider = appdomain.DefineDynamicAssembly(asemblyName, AssemblyBuilderAccess.Run);
            ModuleBuilder moduleBulider = asemblyBulider.DefineDynamicModule(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(43192));
            TypeBuilder typeBulider = moduleBulider.DefineType(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(43228), TypeAttributes.Public);
            Type type = typeof(string);
            Type[] types = new Type[1];
            types[0] = typeof(string);
            MethodBuilder methodBuilder = typeBulider.DefineMethod(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(43252), MethodAttributes.Public, type, types);
            ConstructorBuilder ctorBuilder = typeBulider.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new Type[0]);
            // getIL holds the constructor body and setIL holds the method body, despite their
            // names.
            ILGenerator getIL = ctorBuilder.GetILGenerator();
            ILGenerator setIL = methodBuilder.GetILGenerator();
            FieldBuilder fieldBuilder = typeBulider.DefineField(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(43276), typeof(Dictionary<string, string>), FieldAttributes.Private);
            ConstructorInfo constructor = typeof(object).GetConstructor(new Type[0]);
            ConstructorInfo constructor2 = typeof(Dictionary<string, string>).GetConstructor(new Type[0]);
            MethodInfo method = typeof(Dictionary<string, string>).GetMethod(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(43290), new Type[] { typeof(string), typeof(string) });

            // The constructor first calls object's parameterless constructor, then stores a new
            // dictionary in the field before any entry is added to it.
            getIL.Emit(OpCodes.Ldarg_0);
            getIL.Emit(OpCodes.Call, constructor);
            getIL.Emit(OpCodes.Ldarg_0);
            getIL.Emit(OpCodes.Newobj, constructor2);
            getIL.Emit(OpCodes.Stfld, fieldBuilder);

            // The ids are read in pairs, key text first and value text second, so six entries come
            // from twelve ids; an odd count would make entryIds[i + 1] throw
            // IndexOutOfRangeException.
            int[] entryIds = { 43300, 43380, 43424, 43504, 43548, 43628, 43672, 43752, 43794, 43874, 43918, 43998 };
            // With i = 0 the texts for 43300 and 43380 are used, and with i = 10 those for 43918
            // and 43998.
            for (int i = 0; i < entryIds.Length; i += 2)
            {
                getIL.Emit(OpCodes.Ldarg_0);
                getIL.Emit(OpCodes.Ldfld, fieldBuilder);
                getIL.Emit(OpCodes.Ldstr, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(entryIds[i]));
                getIL.Emit(OpCodes.Ldstr, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(entryIds[i + 1]));
                getIL.Emit(OpCodes.Callvirt, method);
            }
            getIL.Emit(OpCodes.Ret);

            // The lookup is resolved by name with a string first parameter and a second parameter
            // type obtained through bdb; the IL below passes an address as that second argument.
            MethodInfo method3 = typeof(Dictionary<string, string>).GetMethod(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(44042), new Type[] { typeof(string), bdb(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(44068)) });
            LocalBuilder localBuilder = setIL.DeclareLocal(typeof(string));

            setIL.Emit(OpCodes.Ldarg_0);
            setIL.Emit(OpCodes.Ldfld, fieldBuilder);
            setIL.Emit(OpCodes.Ldarg_1);
            // The local's address is passed, so the called method can write its result into the
            // local.
            setIL.Emit(OpCodes.Ldloca_S, localBuilder);
            setIL.Emit(OpCodes.Callvirt, method3);
            // Discards the lookup's return value, so the method returns only what was written into
            // the local.
            setIL.Emit(OpCodes.Pop);
            setIL.Emit(OpCodes.Ldloc_0);
            setIL.Emit(OpCodes.Ret);
            // CreateType completes the type; after this the builders cannot add members.
            return typeBulider.CreateType();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPrimaryTableText()
        {
            // The index into IJILILOEBGANIMMBAKIGOFGNMECPCIOIKEPF is an element of
            // NFFKBKIKLKEKADPJDGIAKKBHCJJCBKLGGLFP minus the integer value of an enum element,
            // both taken at the position BKCPHMMDOGAPCPOOOEDGMACKOCBCNIOIBFDI returns; an index
            // outside either array throws IndexOutOfRangeException.
            return (string)bed(IJILILOEBGANIMMBAKIGOFGNMECPCIOIKEPF[NFFKBKIKLKEKADPJDGIAKKBHCJJCBKLGGLFP[BKCPHMMDOGAPCPOOOEDGMACKOCBCNIOIBFDI()] - (int)GetArrayValue(ListEnumValues(GetTypeFromHandle(ResolveTypeHandle(33554724))), BKCPHMMDOGAPCPOOOEDGMACKOCBCNIOIBFDI())]);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetSecondaryTableText()
        {
            // Same scheme as the primary text, but the enum element's position comes from bee
            // applied to the enum's values.
            return (string)bed(AMJLIABGBKLPKGPEDEOPPLCCKGEMKKCLNKKA[NFFKBKIKLKEKADPJDGIAKKBHCJJCBKLGGLFP[BKCPHMMDOGAPCPOOOEDGMACKOCBCNIOIBFDI()] - (int)GetArrayValue(Enum.GetValues(GetTypeFromHandle(ResolveTypeHandle(33554724))), bee(Enum.GetValues(GetTypeFromHandle(ResolveTypeHandle(33554724)))))]);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetProtectedText()
        {
            return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(44100);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeArray(object array, RuntimeFieldHandle fieldHandle)
        {
            // Copies the static data behind fieldHandle into the array; a non-Array argument
            // throws InvalidCastException at the cast.
            RuntimeHelpers.InitializeArray((Array)array, fieldHandle);
        }
        /// <summary>
        /// Casts to XFormation.LMX and calls Free; InitLicenseHandle below performs the matching
        /// Init.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FreeLicenseHandle(object handle)
        {
            ((XFormation.LMX)handle).Free();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat(object first, object second)
        {
            // Uses the object overload, so a null argument counts as an empty string and
            // non-strings are turned into text.
            return string.Concat(first, second);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Split(object text, object separators)
        {
            // A null or empty separator array makes string.Split break on white space.
            return ((string)text).Split((char[])separators);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatValue(object format, object arg)
        {
            return string.Format((string)format, arg);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmpty(object text)
        {
            // A null argument returns true; an argument that is not a string throws
            // InvalidCastException.
            return string.IsNullOrEmpty((string)text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool PostLogElement(object element)
        {
            // Returns whatever PostLog reports for the element.
            return PostLog((PLoggerElement)element);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLength(object text)
        {
            // A null argument throws NullReferenceException.
            return ((string)text).Length;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToCharArray(object text)
        {
            return ((string)text).ToCharArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte ToByte(char value)
        {
            // Characters up to 255 convert directly, for example 'A' gives 65; anything higher
            // throws OverflowException.
            return Convert.ToByte(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Format(object format, object arg0, object arg1)
        {
            return string.Format((string)format, arg0, arg1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateMd5()
        {
            // Returns a new MD5 instance, which is disposable.
            return MD5.Create();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHostIdentifier(bool ForUser)
        {
            return GetHostId(ForUser);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object resourceManager, object name)
        {
            // ResourceManager.GetString returns null when no resource has that name.
            return ((ResourceManager)resourceManager).GetString((string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object first, object second)
        {
            // Compares by value with ordinal rules; two nulls are equal.
            return (string)first == (string)second;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProtectionTexts()
        {
            // Typed as object so that callers can pass it straight to GetResourceString.
            return BaseConnectionModule.Protection.ProtectionTexts.ResourceManager;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatArgs(object format, object args)
        {
            // args must be an object[]; it is used as the argument array itself, not as a single
            // argument.
            return string.Format((string)format, (object[])args);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitMonitor(object lockObject)
        {
            // Must run on the thread that holds the lock, otherwise Monitor.Exit throws
            // SynchronizationLockException.
            Monitor.Exit(lockObject);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Sleep(int milliseconds)
        {
            // Zero only gives up the rest of the time slice; Timeout.Infinite (-1) blocks forever.
            Thread.Sleep(milliseconds);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Split(object text, object separators, StringSplitOptions options)
        {
            // With RemoveEmptyEntries, "a,,b" split on ',' gives "a" and "b" instead of three
            // parts.
            return ((string)text).Split((char[])separators, options);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            // Unlike Concat above, both arguments must be strings or null, or the cast throws.
            return string.Concat((string)first, (string)second);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Format(object format, object arg0, object arg1, object arg2)
        {
            return string.Format((string)format, arg0, arg1, arg2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusText(uint status)
        {
            // Forwards the status code to LAKPHAOOOMGGOEEAIANIJCHPDNLPKDBPBGDC and returns its
            // result.
            return LAKPHAOOOMGGOEEAIANIJCHPDNLPKDBPBGDC(status);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint InitLicenseHandle(object handle)
        {
            return ((XFormation.LMX)handle).Init();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            // Resolves a numeric token such as 33554724, which the table-text methods above use to
            // reach their enum type.
            return CGDPJFGPFALNEKJNPJPKNMCKLDHNCOCHCFNK.IGNBMHIPGKGPLIBHBLEBKMMFFPDNGOCGGEBM.e53w34m968awCm9P85taUZe(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumName(Type enumType, object value)
        {
            // Returns null when the value is not defined in the enum.
            return Enum.GetName(enumType, value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumValues(Type enumType)
        {
            // Returns the same kind of array as ListEnumValues; both call Enum.GetValues.
            return Enum.GetValues(enumType);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArrayValue(object array, int index)
        {
            // Returns the element boxed; an index outside the array throws
            // IndexOutOfRangeException.
            return ((Array)array).GetValue(index);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ListEnumValues(Type enumType)
        {
            return Enum.GetValues(enumType);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokeCallback(object callback)
        {
            // Casts to the pf delegate and invokes it without arguments, returning its result.
            return ((ProcessControl.pf)callback).Invoke();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ulong ToUInt64(object text, int fromBase)
        {
            // fromBase must be 2, 8, 10 or 16; for example "ff" in base 16 gives 255.
            return Convert.ToUInt64((string)text, fromBase);
        }
    }
}
