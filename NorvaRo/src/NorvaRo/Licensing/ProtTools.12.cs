/*
 * Wraps framework calls in thin helpers that mostly take and return object: thread UI culture,
 * string concatenation, the current Windows identity, OS and runtime version, process bitness, WMI
 * objects, message boxes and sleeping. It also passes calls straight through to GardaRix.TeleToken
 * sessions and to ValidateToken, OpenDevice, AuthenticateDevice and PerformChallenge. The nested
 * AssemblyGuard and KeyMaterial classes each run the same check in their static constructors. The
 * public key token of the assembly that owns a metadata-token type is Base64-encoded, hashed with
 * ComputeKeyedHash and compared with a stored string. If they differ, the constructor calls
 * VerifyAssemblyIdentity in an endless loop. After the check passes, KeyMaterial allocates shared
 * static buffers and records the time it was created.
 */
using System;
using System.Management;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace NorvaRo.Licensing
{
	public partial class ProtTools
	{
		internal static object GetThreadUICulture(object thread)
		{
			return ((Thread)thread).CurrentUICulture;
		}

		internal static object ConcatStrings(object parts)
		{
			// string.Concat over an object array turns each element into text and treats null
			// elements as empty, while a null array throws.
			return string.Concat((object[])parts);
		}

		internal static object GetCurrentIdentity()
		{
			return WindowsIdentity.GetCurrent();
		}

		internal static object GetIdentityName(object identity)
		{
			return ((WindowsIdentity)identity).Name;
		}

		internal static object GetOSVersion()
		{
			return Environment.OSVersion;
		}

		internal static object GetOSVersionString(object os)
		{
			return ((OperatingSystem)os).VersionString;
		}

		internal static object GetRuntimeVersion()
		{
			return Environment.Version;
		}

		internal static bool Is64BitOperatingSystem()
		{
			return Environment.Is64BitOperatingSystem;
		}

		internal static bool Is64BitProcess()
		{
			return Environment.Is64BitProcess;
		}

		/// <summary>
		/// The uint status from TeleToken is returned unchanged, so callers must read its codes
		/// themselves.
		/// </summary>
		internal static uint EndTeleSession(uint tokenHandle)
		{
			return GardaRix.TeleToken.TVTT_EndSession(tokenHandle);
		}

		internal static uint FreeTeleToken(uint tokenHandle)
		{
			return GardaRix.TeleToken.TVTT_FreeToken(tokenHandle);
		}

		internal static DialogResult ShowMessage(object text)
		{
			return MessageBox.Show((string)text);
		}

		internal static uint StartTeleSession(uint tokenHandle, uint timeOut)
		{
			return GardaRix.TeleToken.TVTT_StartSession(tokenHandle, timeOut);
		}

		internal static bool IsByteValid(byte value)
		{
			// The result comes straight from ValidateToken, with no extra check on the byte here.
			return ValidateToken(value);
		}

		internal static bool HasLicenseFlag()
		{
			return OpenDevice();
		}

		internal static void SleepMilliseconds(int milliseconds)
		{
			Thread.Sleep(milliseconds);
		}

		internal static bool IsEnvironmentValid()
		{
			return AuthenticateDevice();
		}

		internal static bool IsSessionValid()
		{
			return PerformChallenge();
		}

		internal static char GetCharAt(object text, int index)
		{
			return ((string)text)[index];
		}

		internal static int GetStringLength(object text)
		{
			return ((string)text).Length;
		}

		/// <summary>
		/// Get fills the object's properties from WMI, so call it before reading values through
		/// GetManagementProperty.
		/// </summary>
		internal static void LoadManagementObject(object managementObject)
		{
			((ManagementObject)managementObject).Get();
		}

		internal static object GetManagementProperty(object managementObject, object propertyName)
		{
			// Returns the raw property value, which may be null, and throws if the name is not a
			// property of the object.
			return ((ManagementBaseObject)managementObject)[(string)propertyName];
		}

		internal static RuntimeTypeHandle GetTypeHandleByToken(int token)
		{
			return global::Metadata.MetadataHandles.GetTypeHandleFromToken(token);
		}

		internal static Type TypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static object GetPublicKeyToken9(object assemblyName)
		{
			return ((AssemblyName)assemblyName).GetPublicKeyToken();
		}

		internal static object ToBase64String(object bytes)
		{
			return Convert.ToBase64String((byte[])bytes);
		}

		internal static object CompareStrings2(object first, object second)
		{
			// Despite the name, no comparison happens here; it returns the ComputeKeyedHash
			// result, and IsNotEqual does the comparing.
			return global::Checks.MemoryPatcher.ComputeKeyedHash((string)first, (string)second);
		}

		internal static bool IsNotEqual(object first, object second)
		{
			// This is string value inequality, so two nulls count as equal.
			return (string)first != (string)second;
		}

		internal static void RunVerification()
		{
			global::Checks.MemoryPatcher.VerifyAssemblyIdentity();
		}

		internal static void InitializeArrayFromHandle(object array, RuntimeFieldHandle field)
		{
			// Copies the static data blob behind the field handle into the array, which must match
			// that blob's size and element type.
			RuntimeHelpers.InitializeArray((Array)array, field);
		}

		private partial class AssemblyGuard
		{
			/// <summary>
			/// The static constructor has already run its check before this point, then the startup
			/// hook runs and this instance is attached.
			/// </summary>
			public AssemblyGuard()
			{
				RunStartupHook();
				AttachInstance(this);
			}

			/// <summary>
			/// Counts down, so cnt 3 and ofs 2 clear indices 4, 3 and 2 in that order, and cnt 0 or
			/// less writes nothing.
			/// </summary>
			public static void ZeroBytesFrom(ref byte[] array, int cnt, int ofs)
			{
				while ((cnt = cnt - 1) >= 0)
				{
					array[cnt + ofs] = 0;
				}
			}

			public static void ZeroBytes(ref byte[] array, int cnt)
			{
				ZeroBytesFrom(ref array, cnt, 0);
			}

			public static void DecodeStringFrom(ref byte[] array, uint ofs, string text)
			{
				int num;
				for (num = 0; num < GetStringLength(text); num++)
				{
					// Each char keeps only its low 8 bits, so 'A' becomes 0x41 and any char above
					// 0xFF loses its high byte; the long index avoids uint wraparound when adding
					// ofs.
					array[num + (long)ofs] = (byte)GetCharAt(text, num);
				}
			}

			public static void DecodeString(ref byte[] dst, string str)
			{
				DecodeStringFrom(ref dst, 0U, str);
			}

			public static void CopyBytesFrom(ref byte[] dst, byte[] src, int dst_ofs, int src_ofs, int cnt)
			{
				// Copies from the highest index down, so cnt 2 copies index 1 and then 0; a copy
				// within one array to a higher offset still reads each source byte before it is
				// overwritten.
				while ((cnt = cnt - 1) >= 0)
				{
					dst[cnt + dst_ofs] = src[cnt + src_ofs];
				}
			}

			public static void CopyBytes(ref byte[] dst, byte[] src, int cnt)
			{
				CopyBytesFrom(ref dst, src, 0, 0, cnt);
			}

			static AssemblyGuard()
			{
				// The chain goes from type handle to Type, Assembly, AssemblyName, public key
				// token bytes, Base64, keyed hash, and then a comparison with the stored value. On
				// a mismatch the loop never ends, so type initialization never finishes and any
				// thread that touches AssemblyGuard blocks.
				if (IsNotEqual(CompareStrings(ToBase64String(GetKeyToken(GetAssemblyName(TypeFromHandle(GetTypeHandleByToken(33554457)).Assembly))), "eIlT4MRaF"), "RXuvrcHSpT44zR1eRbxdokiFX2vCkUbGKoMXH2bav+U="))
				{
					while (true)
					{
						Spin();
					}
				}
			}

			internal static void RunStartupHook()
			{
				global::Bootstrap.StartupHost.Warmup();
			}

			/// <summary>
			/// AlwaysTrue and AlwaysFalse return constants and read no state.
			/// </summary>
			internal static bool AlwaysTrue()
			{
				return true;
			}

			internal static bool AlwaysFalse()
			{
				return false;
			}

			internal static char GetCharAt(object text, int index)
			{
				return ((string)text)[index];
			}

			internal static int GetStringLength(object text)
			{
				return ((string)text).Length;
			}

			internal static RuntimeTypeHandle GetTypeHandleByToken(int token)
			{
				return global::Metadata.MetadataHandles.GetTypeHandleFromToken(token);
			}

			internal static Type TypeFromHandle(RuntimeTypeHandle handle)
			{
				return Type.GetTypeFromHandle(handle);
			}

			internal static object GetAssemblyName(object assembly)
			{
				return ((Assembly)assembly).GetName();
			}

			internal static object GetKeyToken(object assemblyName)
			{
				return ((AssemblyName)assemblyName).GetPublicKeyToken();
			}

			internal static object ToBase64String(object bytes)
			{
				return Convert.ToBase64String((byte[])bytes);
			}

			internal static object CompareStrings(object first, object second)
			{
				return global::Checks.MemoryPatcher.ComputeKeyedHash((string)first, (string)second);
			}

			internal static bool IsNotEqual(object first, object second)
			{
				return (string)first != (string)second;
			}

			internal static void Spin()
			{
				global::Checks.MemoryPatcher.VerifyAssemblyIdentity();
			}
		}

		/// <summary>
		/// Every field is static, so all code in the process shares the buffers and counters;
		/// instances carry no state of their own.
		/// </summary>
		private class KeyMaterial
		{
			public static uint StateWordA;
			public static uint StateWordB;
			public static uint StateWordC;
			public static uint StateWordD;
			public static uint StateWordE;
			public static uint[] StateWords;
			public static uint StateWordF;
			public static uint StateWordG;
			public static byte[] KeyBufferA;
			public static byte[] KeyBufferB;
			public static uint Counter;
			public static byte[] KeyBufferC;
			public static byte[] KeyBufferD;
			public static byte[] KeyBufferE;
			public static byte Flag;
			public static long CreationTicks;
			public static byte[] SaltBytes;

			/// <summary>
			/// The static constructor is guaranteed to have finished before this runs, so the
			/// buffers already exist.
			/// </summary>
			public KeyMaterial()
			{
				RunStartupHook();
			}

			static KeyMaterial()
			{
				// This is the same key-token check as AssemblyGuard's, with a different type token
				// and different strings; a mismatch stops initialization before any buffer is
				// allocated.
				if (IsNotEqual(global::Checks.MemoryPatcher.ComputeKeyedHash((string)ToBase64String(GetKeyToken(GetAssemblyName(TypeFromHandle(GetTypeHandleByToken(33554458)).Assembly))), "erjUyEgiy"), "BL12DORRRvnaEZ746EnNO21D0G2E6e6ljm9N367XrhE="))
				{
					while (true)
					{
						RunVerification();
					}
				}
				global::Bootstrap.StartupHost.Warmup();
				// StateWords holds 9 words; the buffers KeyBufferA to KeyBufferE get 16 bytes each
				// and SaltBytes 4. StateWordA to StateWordG and Counter are not set here, so they
				// stay 0.
				StateWords = new uint[9];
				KeyBufferA = new byte[16];
				KeyBufferB = new byte[16];
				KeyBufferC = new byte[16];
				KeyBufferD = new byte[16];
				KeyBufferE = new byte[16];
				Flag = 0;
				DateTime dateTime = GetCurrentTime();
				// DateTime.Now is local time, so these ticks change with the time zone and
				// daylight saving.
				CreationTicks = dateTime.Ticks;
				SaltBytes = new byte[4];
			}

			internal static void RunStartupHook()
			{
				global::Bootstrap.StartupHost.Warmup();
			}

			internal static bool AlwaysTrue()
			{
				return true;
			}

			internal static bool AlwaysFalse()
			{
				return false;
			}

			internal static RuntimeTypeHandle GetTypeHandleByToken(int token)
			{
				return global::Metadata.MetadataHandles.GetTypeHandleFromToken(token);
			}

			internal static Type TypeFromHandle(RuntimeTypeHandle handle)
			{
				return Type.GetTypeFromHandle(handle);
			}

			internal static object GetAssemblyName(object assembly)
			{
				return ((Assembly)assembly).GetName();
			}

			internal static object GetKeyToken(object assemblyName)
			{
				return ((AssemblyName)assemblyName).GetPublicKeyToken();
			}

			internal static object ToBase64String(object bytes)
			{
				return Convert.ToBase64String((byte[])bytes);
			}

			internal static bool IsNotEqual(object first, object second)
			{
				return (string)first != (string)second;
			}

			internal static void RunVerification()
			{
				global::Checks.MemoryPatcher.VerifyAssemblyIdentity();
			}

			internal static DateTime GetCurrentTime()
			{
				return DateTime.Now;
			}
		}

		/// <summary>
		/// The values are implicit (0, 1, 2), so reordering members changes the numbers callers may
		/// rely on.
		/// </summary>
		public enum ErrId
		{
			ERR_NoInternet,
			ERR_NoDongle,
			ERR_BadMail
		}
	}
}
