/*
 * Wraps a hardware token library and adds the token protocol's block checksum, session-key and
 * block-cipher helpers, plus a keyed random generator built on rijndael.rijndaelEncrypt and
 * rijndaelDecrypt. The LibWrap forwarders pass handles, time-outs and buffers through unchanged,
 * while the TVTT_ helpers change 16-byte arrays in place. The generator keeps its state in static
 * arrays that the static constructor allocates after an assembly key check. TVTT_RandInit loads
 * the keys and counter from a decrypted 64-byte table, TVTT_Randomize mixes caller input into 32
 * slots, and TVTT_Rand draws output and replaces both keys. Most helpers first call
 * Checks.MemoryPatcher.TryLoadPayload and may return early depending on its result.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace GardaRix 
{
	public partial class TeleToken
	{
		public const byte TVTT_BLOCK_A=0;
		public const byte TVTT_BLOCK_B=1;

		public const byte TVTT_PC2T=0;
		public const byte TVTT_T2PC=1;

		public const byte TVTT_RAND_INIT_TBL_SIZE=64;

		//	Return codes
		public const byte TVTTS_OK=0;
		/// <summary>
		/// Library status codes use the high byte in steps of 0x0100, so TVTTS_OK is the only zero
		/// code; the byte-sized codes from 0x11 up use the low byte instead.
		/// </summary>
		public const ushort TVTTS_INVALID_HANDLE=0x0100;	//256
		public const ushort TVTTS_NULL_PTR=0x0200;			//512
		public const ushort TVTTS_BAD_PARAM=0x0300;			//768

		public const ushort TVTTS_TOO_MANY_OPEN_TOKENS=0x0400;	//1024

		public const ushort TVTTS_USB_DOES_NOT_EXIST=0x0500;	//1280
		public const ushort TVTTS_TOKEN_NOT_FOUND=0x0600;		//1536
		public const ushort TVTTS_TIME_OUT=0x0700;				//1792
		public const ushort TVTTS_SEQ_EXPIRED=0x0800;			//2048
		public const ushort TVTTS_ALREADY_OPENED=0x0900;		//2304

		public const ushort TVTTS_UNKNOWN_ERROR=0x1000;		//4096

		public const ushort TVTTS_DLL_INIT_FAILED=0xff00;	//65280

		public const byte TVTTS_NO_OPEN=0x11;				//17
		public const byte TVTTS_EXPIRED=0x12;				//18
		public const byte TVTTS_DAMAGED=0x13;				//19
		public const byte TVTTS_NOT_SUPPORTED=0x21;			//33
		public const byte TVTTS_OUT_OF_RANGE=0x22;			//34
		public const byte TVTTS_PROTECTION_NOT_SUPPORTED=0x23;	//35
		public const byte TVTTS_PASS_NOT_PERMITTED=0x31;		//49
		public const byte TVTTS_NOT_PERMITTED=0x32;			//50
		public const byte TVTTS_ACCESS_EXPIRED=0x33;			//51

		//	Token info structure definition
		public const byte TVTTTI_ID=0;
		public const byte TVTTTI_NV_MEM_SIZE=1;
		public const byte TVTTTI_RAM_SIZE=2;
		public const byte TVTTTI_PROTECT_MEM_SIZE=3;
		public const byte TVTTTI_PASS_TABLE_SIZE=4;
		public const byte TVTTTI_BITS_PER_PASS=5;
		public const byte TVTTTI_COUNTERS=6;
		public const byte TVTTTI_BITS_PER_COUNTER=7;
		public const byte TVTTTI_EXT_VERSION=8;

		/// <summary>
		/// Entry count of the token info table, one more than the last index TVTTTI_EXT_VERSION
		/// (8).
		/// </summary>
		public const byte TVTTTI_TABLE_SIZE=9;

		//	Data structure definition
		public const byte TVTTD_CMD=0;		//		input data
		/// <summary>
		/// Shares index 0 with TVTTD_CMD, so the slot that carries the command on input carries the
		/// status on output.
		/// </summary>
		public const byte TVTTD_STATUS=0;		//		output data
		public const byte TVTTD_PARAM1=1;		//		input/output data
		public const byte TVTTD_PARAM2=2;		//		input/output data
		public const byte TVTTD_PARAM3=3;		//		input/output data
		public const byte TVTTD_AUTH=4;		//		input/output data

		//	Common commands
		public const byte TVTTC_OPEN=0x01;
		public const byte TVTTC_CLOSE=0x02;
		public const byte TVTTC_FORMAT=0x0f;
		public const byte TVTTC_NVMEM_READ=0x11;
		public const byte TVTTC_NVMEM_WRITE=0x12;
		public const byte TVTTC_NVMEM_WRITE_PROTECT=0x13;
		public const byte TVTTC_NVMEM_PROTECT=0x14;
		public const byte TVTTC_NVMEM_DECRYPT_WRITE=0x15;
		public const byte TVTTC_VMEM_READ=0x91;
		public const byte TVTTC_VMEM_WRITE=0x92;
		public const byte TVTTC_ENCRYPT=0x21;
		public const byte TVTTC_DECRYPT=0x22;

		public const byte TVTTC_CNT_READ=0x31;
		public const byte TVTTC_CNT_INC_READ=0x32;
		public const byte TVTTC_CNT_DEC_READ=0x33;
		public const byte TVTTC_CNT_WRITE=0x34;
		public const byte TVTTC_CNT_INC_ENCRYPT_READ=0x35;
		public const byte TVTTC_CNT_WRITE_CONFIG=0x36;
		public const byte TVTTC_CNT_SET_CONFIG=0x37;
		public const byte TVTTC_CNT_CLR_CONFIG=0x38;
		public const byte TVTTC_CNT_DECRYPT_WRITE=0x39;

		public const byte TVTTC_PASS_WRITE=0x41;
		public const byte TVTTC_PASS_WRITE_CONFIG=0x42;
		public const byte TVTTC_PASS_SET_CONFIG=0x43;
		public const byte TVTTC_PASS_CLR_CONFIG=0x44;

		//	Counter commands
		public const byte TVTTCS_CNT_WRITE=0x00;
		public const byte TVTTCS_CNT_INC=0x01;
		public const byte TVTTCS_CNT_DEC=0x02;

		//	Common flags
		public const byte TVTTPC0_TOKEN=0x01;
		public const byte TVTTPC0_PASS_WRITE=0x02;
		public const byte TVTTPC0_PASS_CONFIG=0x04;
		public const byte TVTTPC0_MEM_READ=0x08;
		public const byte TVTTPC0_MEM_WRITE=0x10;
		public const byte TVTTPC0_ENCRYPT=0x20;
		public const byte TVTTPC0_DECRYPT=0x40;
		public const byte TVTTPC0_DECRYPT_WRITE=0x80;

		public const byte TVTTPC1_CNT_READ=0x01;
		public const byte TVTTPC1_CNT_WRITE=0x02;
		public const byte TVTTPC1_CNT_CONFIG=0x04;

		public const byte TVTTPC1_ENCRYPT_PASS=0x08;
		public const byte TVTTPC1_DECRYPT_PASS=0x10;
		public const byte TVTTPC1_CNT_ENCRYPT_PASS=0x20;
		public const byte TVTTPC1_WRITE_ENABLED=0x40;
		public const byte TVTTPC1_CONFIG_ENABLED=0x80;

		/// <summary>
		/// Each flag in the TVTTPC and TVTTCC groups is a single bit, so several can be combined
		/// with bitwise OR in one configuration byte.
		/// </summary>
		public const byte TVTTCC0_WRITE=0x01;
		public const byte TVTTCC0_READ=0x02;
		public const byte TVTTCC0_INC_READ=0x04;
		public const byte TVTTCC0_DEC_READ=0x08;
		public const byte TVTTCC0_INC_ENCRYPT_READ=0x10;
		public const byte TVTTCC0_STOP_AT_ZERO=0x20;
		public const byte TVTTCC0_NVMEM_READ=0x40;
		public const byte TVTTCC0_NVMEM_WRITE=0x80;

		public const byte TVTTCC1_PASS=0x01;
		public const byte TVTTCC1_NVMEM_DECRYPT_WRITE=0x02;
		public const byte TVTTCC1_CONFIG_ENABLED=0x80;

		/// <summary>
		/// Generator state shared by all callers: two 16-byte keys, a 16-byte counter, 32 slots of
		/// 16 entropy bytes, one slot pointer per source number and one input count per slot.
		/// </summary>
		public static byte[] RandKeyA;
		public static byte[] RandKeyB;
		public static byte[] RandCnt;
		public static byte[] RandRand;
		public static byte[] RandRandNr;
		public static uint[] RandRandCnt;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TeleToken()
		{
			// The static constructor has already run at this point, so the warm-up runs a second
			// time before InitializeInstance receives the new object.
			InitializeRuntime();
			InitializeInstance(this);
		}

		//	Calculate new 16 bytes Block B to response
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TVTT_Calc(byte[] DataA, ref byte[] DataB)
		{
			// Folds the 16 bytes of DataA and then DataB[0..3] into DataB[4..15], which starts as
			// all 0xFF. TmpB cycles 0..11, so DataA[12..15] land on the same positions as
			// DataA[0..3]. Example: DataB[4] ends as 0xFF ^ DataA[0] ^ DataA[12], and because TmpB
			// is 4 after the first loop, DataB[8] becomes 0xFF ^ DataA[4] ^ DataB[0]. Both arrays
			// need at least 16 bytes.
			uint Cnt , TmpB;

			// If TryLoadPayload(48) returns false, DataB is left untouched.
			if (!Checks.MemoryPatcher.TryLoadPayload(48))
			{
				return;
			}
			for (TmpB=0; TmpB<12; TmpB++)
			{
				DataB[4 + TmpB]=255;
			}
			TmpB=0;
			for (Cnt=0; Cnt<16; Cnt++)
			{
				DataB[4 + TmpB]=(byte)(DataB[4 + TmpB] ^ DataA[Cnt]);
				TmpB=(TmpB + 1) % 12;
			}
			for (Cnt=0; Cnt<4; Cnt++)
			{
				DataB[4 + TmpB]=(byte)(DataB[4 + TmpB] ^ DataB[Cnt]);
				TmpB=(TmpB + 1) % 12;
			}
		}

		//	Check new 16 bytes Block B to response
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte TVTT_Check(byte[] DataA, ref byte[] DataB)
		{
			// Repeats the same XOR folds over the received DataB. Because XOR cancels itself, a
			// block made by TVTT_Calc from the same DataA and DataB[0..3] turns back into twelve
			// 0xFF bytes. The method returns 0 on that match and 1 at the first other byte. DataB
			// is changed in place either way, so keep a copy if the original is needed afterwards.
			uint Cnt , TmpB;
			byte Ret=0;

			TmpB=0;
			// If TryLoadPayload(52) returns true, the DataA fold is skipped and the DataB fold
			// starts at Cnt 1, writing into DataB[5].
			if (Checks.MemoryPatcher.TryLoadPayload(52))
			{
				TmpB=1;
				Cnt=1;
			}
			else
			{
				for (Cnt=0; Cnt<16; Cnt++)
				{
					DataB[4 + TmpB]=(byte)(DataB[4 + TmpB] ^ DataA[Cnt]);
					TmpB=(TmpB + 1) % 12;
				}
				Cnt=0;
			}
			for (; Cnt<4; Cnt++)
			{
				DataB[4 + TmpB]=(byte)(DataB[4 + TmpB] ^ DataB[Cnt]);
				TmpB=(TmpB + 1) % 12;
			}
			for (TmpB=0; TmpB<12; TmpB++)
			{
				if (DataB[4 + TmpB] != 255)
				{
					Ret=1;
					break;
				}
			}
			return Ret;
		}

		//	Calculate Session Key with passes and randoms
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TVTT_CalcSessionKey( ref byte[] SessionKey , byte[] PassPC , byte[] RandPC , byte[] PassT , byte[] RandT )
		{
			byte[] Temp;
			uint Cnt;

			// SessionKey becomes the XOR of two results: a copy of RandPC encrypted with PassT,
			// and a copy of RandT encrypted with PassPC. Swapping the two passes or the two
			// randoms gives a different key, so both ends must pass them in the same roles. Only
			// the first 16 bytes of each array are used, and SessionKey must already hold 16
			// bytes.
			if (!Checks.MemoryPatcher.TryLoadPayload(56))
			{
				return;
			}
			Temp=new byte [16];
			for(Cnt=0; Cnt<16; Cnt++)
			{
				Temp[Cnt]=RandPC[Cnt];
			}
			rijndael.rijndaelEncrypt(PassT, ref Temp);
			for(Cnt=0; Cnt<16; Cnt++)
			{
				SessionKey[Cnt]=Temp[Cnt];
			}
			for(Cnt=0; Cnt<16; Cnt++)
			{
				Temp[Cnt]=RandT[Cnt];
			}
			rijndael.rijndaelEncrypt(PassPC, ref Temp);
			for(Cnt=0; Cnt<16; Cnt++)
			{
				SessionKey[Cnt]=(byte)(SessionKey[Cnt] ^ Temp[Cnt]);
			}
			// Clears the intermediate block; only SessionKey keeps the result.
			for(Cnt=0; Cnt<16; Cnt++)
			{
				Temp[Cnt]=0;
			}
		}

		//	Encrypt/decrypt 16 bytes array using given Key and Key address
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TVTT_CryptBlock( ref byte[] Block, uint Key, byte[] Pass, byte BlockNr, byte Direction)
		{
			byte[] Rand;
			uint Cnt;

			// This helper returns early when TryLoadPayload(60) returns true, the reverse of the
			// others.
			if (Checks.MemoryPatcher.TryLoadPayload(60))
			{
				return;
			}
			Rand=new byte[16];
			// A zero Key leaves Block unchanged.
			if (Key == 0)
			{
				return;
			}
			// The key stream input holds the low three bytes of Key in little-endian order, then
			// BlockNr and Direction, with every other byte zero; Key's top byte is dropped.
			// Example: Key 0x00ABCDEF, BlockNr 1 and Direction 0 give EF CD AB 01 00 followed by
			// eleven zeros. Because the encrypted block is XORed into Block, a second call with
			// the same arguments restores Block, so one method serves both directions.
			for(Cnt=0; Cnt<16; Cnt++)
			{
				Rand[Cnt]=0;
			}
			Rand[0]=(byte)Key;
			Key>>=8;
			Rand[1]=(byte)Key;
			Key>>=8;
			Rand[2]=(byte)Key;
			Rand[3]=BlockNr;
			Rand[4]=Direction;
			rijndael.rijndaelEncrypt(Pass, ref Rand);
			for(Cnt=0; Cnt<16; Cnt++)
			{
				Block[Cnt]=(byte)(Block[Cnt] ^ Rand[Cnt]);
				Rand[Cnt]=0;
			}
		}

		/// <summary>
		/// Init holds four 16-byte rows, TVTT_RAND_INIT_TBL_SIZE bytes in all. Row 0 is the key for
		/// rijndaelDecrypt on rows 1 to 3. Every byte from flat index 16 on is then XORed with that
		/// index, e.g. Init[1][0] ^= 16 and Init[3][15] ^= 63. Rows 1, 2 and 3 become RandKeyA,
		/// RandKeyB and RandCnt. Row 0 is not changed, but rows 1 to 3 stay altered in the caller's
		/// arrays.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TVTT_RandInit(ref byte[][] Init)
		{
			uint Cnt;

			// If TryLoadPayload(64) returns false, the generator state is not changed.
			if (!Checks.MemoryPatcher.TryLoadPayload(64))
			{
				return;
			}
			for(Cnt=1; Cnt<4; Cnt++)
			{
				rijndael.rijndaelDecrypt(Init[0], ref Init[Cnt]);
			}
			for(Cnt=16; Cnt<TVTT_RAND_INIT_TBL_SIZE; Cnt++)
			{
				Init[Cnt/16][Cnt%16]=(byte)(Init[Cnt/16][Cnt%16] ^ Cnt);
			}
			for(Cnt=0; Cnt<16; Cnt++)
			{
				RandKeyA[Cnt]=Init[1][Cnt];
			}
			for(Cnt=0; Cnt<16; Cnt++)
			{
				RandKeyB[Cnt]=Init[2][Cnt];
			}
			for(Cnt=0; Cnt<16; Cnt++)
			{
				RandCnt[Cnt]=Init[3][Cnt];
			}
		}

		/// <summary>
		/// Fills the four rows of an Init table with consecutive TVTT_Rand outputs, each call
		/// advancing the generator; each row needs at least 16 bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TVTT_RandGetInit(ref byte[][] Init)
		{
			TVTT_Rand(ref Init[0]);
			TVTT_Rand(ref Init[1]);
			TVTT_Rand(ref Init[2]);
			TVTT_Rand(ref Init[3]);
		}

		/// <summary>
		/// Mixes a 32-bit Data value from source SrcNr into the slot pool. Each source number has
		/// its own pointer in RandRandNr that steps through the 32 slots in turn, so repeated
		/// inputs from one source spread across all slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TVTT_Randomize(byte SrcNr, uint Data)
		{
			byte[] Info;
			byte[] Seed;
			byte Cnt;
			uint Ran;

			if (!Checks.MemoryPatcher.TryLoadPayload(68))
			{
				return;
			}
			Info=new byte[16];
			Seed=new byte[16];

			//	Count the rands received in the source slot, stopping at the maximum
			if (RandRandCnt[RandRandNr[SrcNr & 0xff] & 31] != 0xffffffff)
			{
				// Stops at 0xffffffff instead of wrapping to zero, which would make a busy slot
				// fail TVTT_Rand's threshold test again.
				RandRandCnt[RandRandNr[SrcNr & 0xff] & 31]++;
			}

			//	Position of the slot of the source x 16
			Ran=(RandRandNr[SrcNr & 0xff] & (uint)31) * 16 ;
			// Advances the source's pointer modulo 32 after the offset is taken. Example: with
			// RandRandNr[5] at 31, this call uses slot 31 at offset 496 of RandRand, and the
			// pointer wraps to 0. SrcNr is a byte, so it always falls within the 256 pointers.
			RandRandNr[SrcNr]=(byte)((RandRandNr[SrcNr]+1) & 31);

			//	Preparing input
			for(Cnt=0; Cnt<16; Cnt++)
			{
				Info[Cnt]=0;
			}
			// Info carries SrcNr in byte 0 and Data in little-endian order in bytes 1 to 4; the
			// rest stays zero.
			Info[0]=SrcNr;

			Info[1]=(byte)Data;
			Data>>=8;

			Info[2]=(byte)Data;
			Data>>=8;

			Info[3]=(byte)Data;
			Data>>=8;

			Info[4]=(byte)Data;

			//	Mix the input with the rand of the slot
			for(Cnt=0; Cnt<16; Cnt++)
			{
				// The slot's current 16 bytes serve as the key for Info, and the result replaces
				// the slot, so each stored value depends on every earlier input to that slot.
				Seed[Cnt]=RandRand[Cnt + Ran];
			}
			rijndael.rijndaelEncrypt(Seed, ref Info);

			//  Update RandRand
			for(Cnt=0; Cnt<16; Cnt++)
			{
				RandRand[Cnt + Ran]=Info[Cnt];
				Info[Cnt]=0;
			}
		}

		/// <summary>
		/// Writes 16 output bytes into Rand from offset on, taken from the 128-bit counter RandCnt
		/// encrypted with RandKeyA and then RandKeyB. Beforehand, slots with enough input are
		/// folded into the keys. Afterwards, the next two counter values, encrypted the same way,
		/// replace both keys, so each call advances the counter by three.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TVTT_Rand(ref byte[] Rand, int offset)
		{
			int Cnt;
			byte Pos;
			byte[] TmpA;
			byte[] TmpB;

			if (!Checks.MemoryPatcher.TryLoadPayload(72))
			{
				return;
			}
			TmpA=new byte [16];
			TmpB=new byte [16];

			//	Rand Bank - renew the keys from every slot that received enough rands
			for (Cnt=0; Cnt<32; Cnt++)
			{
				// Slot Cnt takes part only once its input count exceeds 2 to the power Cnt: slot 0
				// after 2 inputs, slot 3 after 9, slot 31 after more than 2147483648. The count is
				// not reset here, but the slot's bytes are zeroed after use.
				if (RandRandCnt[Cnt] <= (ulong)(1L<<Cnt))
				{
					continue;
				}
				// The slot's first 8 bytes, padded with zeros, are encrypted with RandKeyA and its
				// last 8 bytes with RandKeyB; the two results become the new keys.
				for (Pos=0; Pos<8; Pos++)
				{
					TmpA[Pos]=RandRand[Pos + Cnt*16];
					TmpB[Pos]=RandRand[Pos + 8 + Cnt*16];
					TmpA[Pos + 8]=0;
					TmpB[Pos + 8]=0;
					RandRand[Pos + Cnt*16]=0;
					RandRand[Pos + 8 + Cnt*16]=0;
				}
				rijndael.rijndaelEncrypt(RandKeyA, ref TmpA);
				rijndael.rijndaelEncrypt(RandKeyB, ref TmpB);
				for (Pos=0; Pos<16; Pos++)
				{
					RandKeyA[Pos]=TmpA[Pos];
					RandKeyB[Pos]=TmpB[Pos];
					TmpA[Pos]=0;
					TmpB[Pos]=0;
				}
			}

			//	Counter Generated Rand - delivered to output
			for (Cnt=0; Cnt<16; Cnt++)
			{
				Rand[Cnt + offset]=RandCnt[Cnt];
			}
			// Adds one to RandCnt as a little-endian 128-bit number, carrying into a byte only
			// when the byte below it has wrapped to zero. Example: 0xFF, 0x00, ... becomes 0x00,
			// 0x01, ..., and the loop stops at byte 2 because byte 1 is no longer zero.
			RandCnt[0]++;
			for (Cnt=1; Cnt<16; Cnt++)
			{
				if (RandCnt[Cnt-1] != 0)
				{
					break;
				}
				RandCnt[Cnt]++;
			}
			rijndael.rijndaelEncrypt(RandKeyA, ref Rand);
			rijndael.rijndaelEncrypt(RandKeyB, ref Rand);

			//	New keys from the next two counter values
			for (Cnt=0; Cnt<16; Cnt++)
			{
				TmpA[Cnt]=RandCnt[Cnt];
			}
			RandCnt[0]++;
			for (Cnt=1; Cnt<16; Cnt++)
			{
				if (RandCnt[Cnt-1] != 0)
				{
					break;
				}
				RandCnt[Cnt]++;
			}
			rijndael.rijndaelEncrypt(RandKeyA, ref TmpA);
			rijndael.rijndaelEncrypt(RandKeyB, ref TmpA);

			for (Cnt=0; Cnt<16; Cnt++)
			{
				TmpB[Cnt]=RandCnt[Cnt];
			}
			RandCnt[0]++;
			for (Cnt=1; Cnt<16; Cnt++)
			{
				if (RandCnt[Cnt-1] != 0)
				{
					break;
				}
				RandCnt[Cnt]++;
			}
			rijndael.rijndaelEncrypt(RandKeyA, ref TmpB);
			rijndael.rijndaelEncrypt(RandKeyB, ref TmpB);

			// Both keys are replaced only after both new values exist, because TmpB was also
			// encrypted with the old RandKeyA and RandKeyB.
			for (Cnt=0; Cnt<16; Cnt++)
			{
				RandKeyA[Cnt]=TmpA[Cnt];
				RandKeyB[Cnt]=TmpB[Cnt];
				TmpA[Cnt]=0;
				TmpB[Cnt]=0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TVTT_Rand(ref byte[] Rand)
		{
			// Output goes to the start of Rand.
			TVTT_Rand(ref Rand, 0);
		}

		/// <summary>
		/// This and the following wrappers forward their arguments to the LibWrap function of the
		/// same name and return its result unchanged; ref parameters let the library fill the
		/// caller's variables.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint GetLastError()
		{
			return LibWrap.GetLastError();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetLastError(uint dwErrCode)
		{
			LibWrap.SetLastError(dwErrCode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint TVTT_GetVersion(
			ref uint Ver, 
			ref uint SubVer, 
			ref uint ApiVer)
		{
			return LibWrap.TVTT_GetVersion(ref Ver, ref SubVer, ref ApiVer);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint TVTT_Talk(uint TokenH, 
			uint TimeOut, 
			uint OutKey, 
			ref byte OutDataA,
			ref byte OutDataB, 
			ref uint InKey, 
			ref byte InDataA, 
			ref byte InDataB)
		{
			uint ret;
			ret=LibWrap.TVTT_Talk(TokenH, TimeOut, OutKey, ref OutDataA, ref OutDataB, ref InKey, ref InDataA, ref InDataB);
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint TVTT_FindToken(
			ref uint TokenH, 
			uint TimeOut, 
			uint OwnerID, 
			byte OwnerMsk, 
			byte Skip, 
			ref uint FeatureTblSize, 
			ref uint FeatureTbl)
		{
			uint dll_ret;
			dll_ret=LibWrap.TVTT_FindToken(ref TokenH, TimeOut, OwnerID, OwnerMsk, Skip, ref FeatureTblSize, ref FeatureTbl);
			return dll_ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint TVTT_StartSession(uint TokenH, 
			uint TimeOut)
		{
			return LibWrap.TVTT_StartSession(TokenH, TimeOut);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint TVTT_EndSession(uint TokenH)
		{
			return LibWrap.TVTT_EndSession(TokenH);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint TVTT_FreeToken(uint TokenH)
		{
			return LibWrap.TVTT_FreeToken(TokenH);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint TVTT_GetSerialNr(uint TokenH, uint TimeOut, ref byte SerialNr)
		{
			return LibWrap.TVTT_GetSerialNr(TokenH,	TimeOut, ref SerialNr);
		}

		/// <summary>
		/// Runs once, before any use of TeleToken. It takes the public key token of the assembly
		/// holding the type resolved from 33554448, converts it to Base64, combines it with a fixed
		/// suffix through ConcatStrings, and compares the result with a fixed string. On a mismatch
		/// it calls ResetState in an endless loop, so type initialization never finishes and the
		/// state arrays are never allocated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static TeleToken()
		{
			//	Integrity check of the signing key of the assembly
			if (NotEqualStrings(ConcatStrings(ToBase64String(GetKeyToken(GetAssemblyName(ToType(GetTypeHandle(33554448)).Assembly))), "eBsMGkQca"), "qAx2YA8mD9wYGx1PE7C5H9WYaIZBExHN7uAsvEzsdIY="))
			{
				while (true)
				{
					ResetState();
				}
			}
			InitializeRuntime();
			// New arrays start zeroed. RandRand holds 32 slots of 16 bytes, RandRandNr one pointer
			// per possible SrcNr byte, and RandRandCnt one count per slot; the keys and the
			// counter are loaded by TVTT_RandInit.
			RandKeyA=new byte[16];
			RandKeyB=new byte[16];
			RandCnt=new byte[16];
			RandRand=new byte[512];
			RandRandNr=new byte[256];
			RandRandCnt=new uint[32];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			Bootstrap.StartupHost.Warmup();
		}

		/// <summary>
		/// Resolves a metadata token through Metadata.MetadataHandles for the static constructor's
		/// key check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return Metadata.MetadataHandles.GetTypeHandleFromToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ToType(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// These helpers take and return object and cast inside, so a wrong argument type throws
		/// InvalidCastException at run time rather than failing at compile time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyName(object assembly)
		{
			return ((Assembly)assembly).GetName();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeyToken(object name)
		{
			return ((AssemblyName)name).GetPublicKeyToken();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToBase64String(object bytes)
		{
			return Convert.ToBase64String((byte[])bytes);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second)
		{
			return Checks.MemoryPatcher.INJKCDKKNDMOFPELMNMAPNKJGMPPMNEOBPPO((string)first, (string)second);
		}

		/// <summary>
		/// Uses string's == operator, which compares the contents ordinally; a null equals only
		/// null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool NotEqualStrings(object first, object second)
		{
			return (string)first != (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResetState()
		{
			Checks.MemoryPatcher.VerifyAssemblyIdentity();
		}
	}
}
