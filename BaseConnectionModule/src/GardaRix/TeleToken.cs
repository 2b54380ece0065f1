/*
 * Holds the constant codes for a hardware token interface, a block check and masking scheme built
 * on rijndael, a pooled random generator, and thin wrappers over LibWrap. TVTT_Calc and TVTT_Check
 * work as a pair: Calc folds a 16-byte A block and the 4-byte header of B into the last 12 bytes
 * of B, and Check undoes that fold and tests for the fill pattern. The generator keeps its keys,
 * its counter and 32 entropy pools in static arrays shared by every caller. TVTT_Randomize mixes
 * events into the pools, TVTT_Rand draws 16-byte outputs and folds busy pools into the keys, and
 * TVTT_RandInit or TVTT_RandGetInit load or export its seed.
 */
using System;

namespace GardaRix
{
    /// <summary>
    /// Every member apart from the empty constructor is static or const, so instances carry no
    /// state of their own.
    /// </summary>
    public class TeleToken
    {
        // Block codes
        public const byte TVTT_BLOCK_A = 0x00;
        public const byte TVTT_BLOCK_B = 0x01;

        // Directions
        public const byte TVTT_PC2T = 0x00;
        public const byte TVTT_T2PC = 0x01;

        //
        // Defines
        //
        public const byte TVTT_RAND_INIT_TBL_SIZE = 64;

        // Success
        public const byte TVTTS_OK = 0x00;

        // General errors
        public const ushort TVTTS_INVALID_HANDLE = 0x0100;
        public const ushort TVTTS_NULL_PTR = 0x0200;
        public const ushort TVTTS_BAD_PARAM = 0x0300;
        public const ushort TVTTS_TOO_MANY_OPEN_TOKENS = 0x0400;
        public const ushort TVTTS_USB_DOES_NOT_EXIST = 0x0500;
        public const ushort TVTTS_TOKEN_NOT_FOUND = 0x0600;
        public const ushort TVTTS_TIME_OUT = 0x0700;
        public const ushort TVTTS_SEQ_EXPIRED = 0x0800;
        public const ushort TVTTS_ALREADY_OPENED = 0x0900;
        public const ushort TVTTS_UNKNOWN_ERROR = 0x1000;
        public const ushort TVTTS_DLL_INIT_FAILED = 0xFF00;

        // Token status codes
        public const byte TVTTS_NO_OPEN = 0x11;
        public const byte TVTTS_EXPIRED = 0x12;
        public const byte TVTTS_DAMAGED = 0x13;
        public const byte TVTTS_NOT_SUPPORTED = 0x21;
        public const byte TVTTS_OUT_OF_RANGE = 0x22;
        public const byte TVTTS_PROTECTION_NOT_SUPPORTED = 0x23;
        public const byte TVTTS_PASS_NOT_PERMITTED = 0x31;
        public const byte TVTTS_NOT_PERMITTED = 0x32;
        public const byte TVTTS_ACCESS_EXPIRED = 0x33;

        // Token info indexes
        public const byte TVTTTI_ID = 0;
        public const byte TVTTTI_NV_MEM_SIZE = 1;
        public const byte TVTTTI_RAM_SIZE = 2;
        public const byte TVTTTI_PROTECT_MEM_SIZE = 3;
        public const byte TVTTTI_PASS_TABLE_SIZE = 4;
        public const byte TVTTTI_BITS_PER_PASS = 5;
        public const byte TVTTTI_COUNTERS = 6;
        public const byte TVTTTI_BITS_PER_COUNTER = 7;
        public const byte TVTTTI_EXT_VERSION = 8;
        public const byte TVTTTI_TABLE_SIZE = 9;

        // Commands
        public const byte TVTTD_CMD = 0;

        // Returns
        public const byte TVTTD_STATUS = 0;

        // Data parameter
        public const byte TVTTD_PARAM1 = 1;

        // Data parameter
        public const byte TVTTD_PARAM2 = 2;

        // Data parameter
        public const byte TVTTD_PARAM3 = 3;

        // Authentication
        public const byte TVTTD_AUTH = 4;

        // Commands
        public const byte TVTTC_OPEN = 1;
        public const byte TVTTC_CLOSE = 2;
        public const byte TVTTC_FORMAT = 15;
        public const byte TVTTC_NVMEM_READ = 17;
        public const byte TVTTC_NVMEM_WRITE = 18;
        public const byte TVTTC_NVMEM_WRITE_PROTECT = 19;
        public const byte TVTTC_NVMEM_PROTECT = 20;
        public const byte TVTTC_NVMEM_DECRYPT_WRITE = 21;
        public const byte TVTTC_VMEM_READ = 145;
        public const byte TVTTC_VMEM_WRITE = 146;
        public const byte TVTTC_ENCRYPT = 33;
        public const byte TVTTC_DECRYPT = 34;
        public const byte TVTTC_CNT_READ = 49;
        public const byte TVTTC_CNT_INC_READ = 50;
        public const byte TVTTC_CNT_DEC_READ = 51;
        public const byte TVTTC_CNT_WRITE = 52;
        public const byte TVTTC_CNT_INC_ENCRYPT_READ = 53;
        public const byte TVTTC_CNT_WRITE_CONFIG = 54;
        public const byte TVTTC_CNT_SET_CONFIG = 55;
        public const byte TVTTC_CNT_CLR_CONFIG = 56;
        public const byte TVTTC_CNT_DECRYPT_WRITE = 57;
        public const byte TVTTC_PASS_WRITE = 65;
        public const byte TVTTC_PASS_WRITE_CONFIG = 66;
        public const byte TVTTC_PASS_SET_CONFIG = 67;
        public const byte TVTTC_PASS_CLR_CONFIG = 68;

        // Config
        public const byte TVTTCS_CNT_WRITE = 0;
        public const byte TVTTCS_CNT_INC = 1;
        public const byte TVTTCS_CNT_DEC = 2;

        // Pass configuration
        public const byte TVTTPC0_TOKEN = 0x01;
        public const byte TVTTPC0_PASS_WRITE = 0x02;
        public const byte TVTTPC0_PASS_CONFIG = 0x04;
        public const byte TVTTPC0_MEM_READ = 0x08;
        public const byte TVTTPC0_MEM_WRITE = 0x10;
        public const byte TVTTPC0_ENCRYPT = 0x20;
        public const byte TVTTPC0_DECRYPT = 0x40;
        public const byte TVTTPC0_DECRYPT_WRITE = 0x80;
        public const byte TVTTPC1_CNT_READ = 0x01;
        public const byte TVTTPC1_CNT_WRITE = 0x02;
        public const byte TVTTPC1_CNT_CONFIG = 0x04;
        public const byte TVTTPC1_ENCRYPT_PASS = 0x08;
        public const byte TVTTPC1_DECRYPT_PASS = 0x10;
        public const byte TVTTPC1_CNT_ENCRYPT_PASS = 0x20;
        public const byte TVTTPC1_WRITE_ENABLED = 0x40;
        public const byte TVTTPC1_CONFIG_ENABLED = 0x80;

        // Counter configuration
        public const byte TVTTCC0_WRITE = 0x01;
        public const byte TVTTCC0_READ = 0x02;
        public const byte TVTTCC0_INC_READ = 0x04;
        public const byte TVTTCC0_DEC_READ = 0x08;
        public const byte TVTTCC0_INC_ENCRYPT_READ = 0x10;
        public const byte TVTTCC0_STOP_AT_ZERO = 0x20;
        public const byte TVTTCC0_NVMEM_READ = 0x40;
        public const byte TVTTCC0_NVMEM_WRITE = 0x80;
        public const byte TVTTCC1_PASS = 0x01;
        public const byte TVTTCC1_NVMEM_DECRYPT_WRITE = 0x02;
        public const byte TVTTCC1_CONFIG_ENABLED = 0x80;

        // RAND state
        public static byte[] RandKeyA = new byte[16];
        public static byte[] RandKeyB = new byte[16];
        public static byte[] RandCnt = new byte[16];
        /// <summary>
        /// 32 pools of 16 bytes each, so pool p occupies bytes p*16 to p*16+15.
        /// </summary>
        public static byte[] RandRand = new byte[512];
        /// <summary>
        /// One pool pointer for each possible SrcNr byte value, each kept in 0..31.
        /// </summary>
        public static byte[] RandRandNr = new byte[256];
        /// <summary>
        /// Use count for each pool, which TVTT_Rand compares with 2 to the power of the pool
        /// number.
        /// </summary>
        public static uint[] RandRandCnt = new uint[32];


        //
        // Functions
        //
        public TeleToken()
        {
        }

        // Function Calculates DataB based on A
        public static void TVTT_Calc(byte[] DataA, ref byte[] DataB)
        {
            // DataB needs at least 16 bytes: bytes 0..3 are a header that is only read, and bytes
            // 4..15 are overwritten.
            int ColumnCounter;
            int RowCounter;

            // Fill block B lower 12 bytes
            for (ColumnCounter = 0; ColumnCounter < 12; ColumnCounter++) DataB[4 + ColumnCounter] = 0xFF;

            // Add A at correct positions
            ColumnCounter = 0;
            // The 16 bytes of A wrap around the 12 columns, so A[0]..A[11] go into columns 0..11
            // and A[12]..A[15] go into columns 0..3 a second time, and ColumnCounter ends at 4.
            for (RowCounter = 0; RowCounter < 16; RowCounter++)
            {
                DataB[4 + ColumnCounter] ^= DataA[RowCounter];

                // Count through columns
                ColumnCounter++;
                ColumnCounter %= 12;
            }

            // Add header of B at correct positions
            for (RowCounter = 0; RowCounter < 4; RowCounter++)
            {
                // Starting at column 4, header bytes B[0]..B[3] are XORed into columns 4..7
                // (DataB[8]..DataB[11]).
                DataB[4 + ColumnCounter] ^= DataB[RowCounter];

                // Count through columns
                ColumnCounter++;
                ColumnCounter %= 12;
            }
        }


        // Function to check block B
        public static byte TVTT_Check(byte[] DataA, ref byte[] DataB)
        {
            // Repeats the same XOR fold as TVTT_Calc on DataB in place. Because XOR undoes itself,
            // a B made by Calc from the same A and an unchanged header returns to all 0xFF and the
            // method returns 0; any other B returns 1. DataB is left modified in both cases.
            int ColumnCounter = 0;
            int RowCounter = 0;

            // Invert operations on data
            for (RowCounter = 0; RowCounter < 16; RowCounter++)
            {
                DataB[4 + ColumnCounter] ^= DataA[RowCounter];

                // Count through columns
                ColumnCounter++;
                ColumnCounter %= 12;
            }

            // Invert operations on header
            for (RowCounter = 0; RowCounter < 4; RowCounter++)
            {
                DataB[4 + ColumnCounter] ^= DataB[RowCounter];

                // Count through columns
                ColumnCounter++;
                ColumnCounter %= 12;
            }

            // Test if failed
            for (ColumnCounter = 0; ColumnCounter < 12; ColumnCounter++)
            {
                // The first column that differs from 0xFF ends the test with 1.
                if (DataB[4 + ColumnCounter] != 0xFF)
                    return (1);
            }

            // Success
            return (0);
        }


        // Function to calculate session key
        public static void TVTT_CalcSessionKey(ref byte[] SessionKey, byte[] PassPC, byte[] RandPC, byte[] PassT, byte[] RandT)
        {
            // All five arrays are used as 16-byte blocks.
            byte[] Tmp = new byte[16];
            int Counter;

            // Encrypt computer random with token password
            for (Counter = 0; Counter < 16; Counter++) Tmp[Counter] = RandPC[Counter];
            // Tmp holds a copy of RandPC, so the caller's random is not changed when it is passed
            // by ref with PassT.
            rijndael.rijndaelEncrypt(PassT, ref Tmp);
            for (Counter = 0; Counter < 16; Counter++) SessionKey[Counter] = Tmp[Counter];

            // Encrypt token random with computer password
            for (Counter = 0; Counter < 16; Counter++) Tmp[Counter] = RandT[Counter];
            rijndael.rijndaelEncrypt(PassPC, ref Tmp);
            // The second result, from RandT with PassPC, is XORed into the first. Since XOR is
            // commutative, the order of the two terms does not change the key.
            for (Counter = 0; Counter < 16; Counter++) SessionKey[Counter] ^= Tmp[Counter];

            // Clear temporary data
            for (Counter = 0; Counter < 16; Counter++) Tmp[Counter] = 0;
        }


        // Function to crypt a block
        public static void TVTT_CryptBlock(ref byte[] Block, uint Key, byte[] Pass, byte BlockNr, byte Direction)
        {
            // Block must hold at least 16 bytes, and it is changed in place.
            byte[] Mask = new byte[16];
            int Counter;

            // Nothing to do without key
            if (Key == 0)
                return;

            // Clear mask
            for (Counter = 0; Counter < 16; Counter++) Mask[Counter] = 0;

            // Insert key
            Mask[0] = (Byte)(Key & 0xFF);
            // Only the low 24 bits of Key go into the mask. For example, 0x00123456 gives
            // Mask[0]=0x56, Mask[1]=0x34 and Mask[2]=0x12, and bits 24..31 are dropped.
            Key >>= 8;
            Mask[1] = (Byte)(Key & 0xFF);
            Key >>= 8;
            Mask[2] = (Byte)(Key & 0xFF);
            // BlockNr and Direction are also part of the mask input, with bytes 5..15 left at
            // zero.
            Mask[3] = BlockNr;
            Mask[4] = Direction;

            // Encrypt
            rijndael.rijndaelEncrypt(Pass, ref Mask);

            // The mask is applied with XOR, so calling again with the same Key, Pass, BlockNr and
            // Direction gives back the first Block. The mask is then cleared.
            for (Counter = 0; Counter < 16; Counter++)
            {
                Block[Counter] ^= Mask[Counter];
                Mask[Counter] = 0;
            }
        }


        // Function to initialize RNG from stored values
        public static void TVTT_RandInit(ref byte[][] Init)
        {
            // Init needs at least four rows of 16 bytes. Row 0 is passed as the key to
            // rijndaelDecrypt for rows 1..3, and only after that is the counter pattern removed:
            // flat index c from 16 to 63 XORs byte Init[c/16][c%16] with c, so Init[2][5] is XORed
            // with 37. Rows 1, 2 and 3 then become RandKeyA, RandKeyB and RandCnt, and Init is
            // left changed in place.
            uint Counter;

            // Decrypt stored values
            for (Counter = 1; Counter < 4; Counter++)
                rijndael.rijndaelDecrypt(Init[0], ref Init[Counter]);

            // Remove counter pattern
            for (Counter = 16; Counter < 64; Counter++) Init[Counter / 16][Counter % 16] ^= (byte)(Counter);

            // Store keys and counter
            for (Counter = 0; Counter < 16; Counter++)
            {
                RandKeyA[Counter] = Init[1][Counter];
                RandKeyB[Counter] = Init[2][Counter];
                RandCnt[Counter] = Init[3][Counter];
            }
        }


        // Function that fills 4 random blocks to the initialization array.
        public static void TVTT_RandGetInit(ref byte[][] Init)
        {
            // Each call moves the generator on, so the four rows get different outputs. Each row
            // must hold at least 16 bytes.
            TVTT_Rand(ref Init[0]);
            TVTT_Rand(ref Init[1]);
            TVTT_Rand(ref Init[2]);
            TVTT_Rand(ref Init[3]);
        }


        // Function to randomize
        public static void TVTT_Randomize(byte SrcNr, uint Data)
        {
            // Each call routes one event into a pool chosen by the pointer of SrcNr, then moves
            // that pointer to the next pool, so repeated events from one source cycle through all
            // 32 pools.
            byte[] Buffer = new byte[16];
            byte[] Result = new byte[16];
            byte Count;
            uint Offset;

            // Select pool of this source and count its use
            if (RandRandCnt[RandRandNr[SrcNr & 0xFF] & 0x1F] != UInt32.MaxValue)             // Will not overflow
                ++RandRandCnt[RandRandNr[SrcNr & 0xFF] & 0x1F];
            // Example: SrcNr 7 with RandRandNr[7] equal to 3 counts a use of pool 3, gives Offset
            // 48, and sets RandRandNr[7] to 4. The count stops at UInt32.MaxValue and does not
            // wrap.
            Offset = (uint)(RandRandNr[SrcNr & 0xFF] & 0x1F) * 16;
            RandRandNr[SrcNr] = (byte)((RandRandNr[SrcNr] + 1) & 0x1F);

            // Build data block
            for (Count = 0; Count < 16; Count++) Buffer[Count] = 0;
            // The block is SrcNr followed by Data in little-endian order in bytes 1..4, with bytes
            // 5..15 zero.
            Buffer[0] = SrcNr;
            Buffer[1] = (Byte)(Data & 0xFF);
            Data >>= 8;
            Buffer[2] = (Byte)(Data & 0xFF);
            Data >>= 8;
            Buffer[3] = (Byte)(Data & 0xFF);
            Data >>= 8;
            Buffer[4] = (Byte)Data;

            // Read previous random from pool
            for (Count = 0; Count < 16; Count++) Result[Count] = RandRand[Count + Offset];

            // Compute new
            rijndael.rijndaelEncrypt(Result, ref Buffer);
            for (Count = 0; Count < 16; Count++)
            {
                // The previous contents of the pool were used as the key, and the encrypted block
                // replaces them, so each event is chained onto what the pool already held.
                RandRand[Count + Offset] = Buffer[Count];
                Buffer[Count] = 0;
            }
        }


        // Function that fills a 128 bit sequence of random numbers
        public static void TVTT_Rand(ref byte[] Rand, int offset)
        {
            // Rand must have at least offset+16 bytes. The keys change after every call, so one
            // output cannot be repeated from the same key state.
            int Count;
            byte Count2;
            byte[] Block = new byte[16];
            byte[] Block2 = new byte[16];

            // Reseed keys from pools that were used often enough
            for (Count = 0; Count < 32; Count++)
            {
                // Pool Count is folded in once its use count goes above 2^Count, for example more
                // than 1 use for pool 0 and more than 32 uses for pool 5. The 1L keeps the shift
                // in range at Count 31.
                if (RandRandCnt[Count] > (1L << Count))
                {
                    for (Count2 = 0; Count2 < 8; Count2++)
                    {
                        // The first 8 bytes of the pool go to Block and the last 8 to Block2, each
                        // padded with zeros, and the pool is cleared.
                        Block[Count2] = RandRand[Count2 + Count * 16];
                        Block2[Count2] = RandRand[Count2 + 8 + Count * 16];
                        Block[Count2 + 8] = 0;
                        Block2[Count2 + 8] = 0;
                        RandRand[Count2 + Count * 16] = 0;
                        RandRand[Count2 + 8 + Count * 16] = 0;
                    }
                    // Each half is encrypted under its current key, and the result becomes that
                    // key.
                    rijndael.rijndaelEncrypt(RandKeyA, ref Block);
                    rijndael.rijndaelEncrypt(RandKeyB, ref Block2);
                    for (Count2 = 0; Count2 < 16; Count2++)
                    {
                        RandKeyA[Count2] = Block[Count2];
                        RandKeyB[Count2] = Block2[Count2];
                        Block[Count2] = 0;
                        Block2[Count2] = 0;
                    }
                }
            }

            // Output counter
            for (Count = 0; Count < 16; Count++) Rand[Count + offset] = RandCnt[Count];

            // Count up
            RandCnt[0]++;
            // Carry loop: byte 0 is incremented, and while the byte before the current one has
            // just wrapped to 0, the next byte is incremented. So RandCnt[0]=0xFF becomes 0 and
            // adds one to RandCnt[1], which forms a 128-bit little-endian counter.
            Count = 1;
            while ((Count < 16) && (RandCnt[Count - 1] == 0))
            {
                RandCnt[Count]++;
                Count++;
            }

            // Encrypt output
            rijndael.rijndaelEncrypt(RandKeyA, ref Rand);
            rijndael.rijndaelEncrypt(RandKeyB, ref Rand);

            // Generate new key A
            for (Count = 0; Count < 16; Count++) Block[Count] = RandCnt[Count];

            // Count up
            RandCnt[0]++;
            Count = 1;
            while ((Count < 16) && (RandCnt[Count - 1] == 0))
            {
                RandCnt[Count]++;
                Count++;
            }

            // The next two counter values, each encrypted under both keys, become the new RandKeyA
            // and RandKeyB. The counter therefore moves on by three per call.
            rijndael.rijndaelEncrypt(RandKeyA, ref Block);
            rijndael.rijndaelEncrypt(RandKeyB, ref Block);

            // Generate new key B
            for (Count = 0; Count < 16; Count++) Block2[Count] = RandCnt[Count];

            // Count up
            RandCnt[0]++;
            Count = 1;
            while ((Count < 16) && (RandCnt[Count - 1] == 0))
            {
                RandCnt[Count]++;
                Count++;
            }

            rijndael.rijndaelEncrypt(RandKeyA, ref Block2);
            rijndael.rijndaelEncrypt(RandKeyB, ref Block2);

            // Store new keys
            for (Count = 0; Count < 16; Count++)
            {
                // The temporary blocks are cleared after the new keys are copied out.
                RandKeyA[Count] = Block[Count];
                RandKeyB[Count] = Block2[Count];
                Block[Count] = 0;
                Block2[Count] = 0;
            }
        }

        // Overloaded function that fills a 128 bit sequence of random numbers, but with no offset
        public static void TVTT_Rand(ref byte[] Rand)
        {
            // Writes the 16 bytes at the start of Rand.
            TVTT_Rand(ref Rand, 0);
        }

        //
        // TVTT Attribute Functions
        //
        public static uint GetLastError()
        {
            // Every method from here down passes its arguments to the LibWrap method of the same
            // name and returns that result unchanged, with no check of its own.
            return LibWrap.GetLastError();
        }

        public static void SetLastError(uint dwErrCode)
        {
            LibWrap.SetLastError(dwErrCode);
        }

        public static uint TVTT_GetVersion(ref uint Ver, ref uint SubVer, ref uint ApiVer)
        {
            return LibWrap.TVTT_GetVersion(ref Ver, ref SubVer, ref ApiVer);
        }

        /// <summary>
        /// The ref byte arguments are passed on as references to single bytes, so whatever LibWrap
        /// reads or writes through them comes from the caller's variables.
        /// </summary>
        public static uint TVTT_Talk(uint TokenH, uint TimeOut, uint OutKey, ref byte OutDataA, ref byte OutDataB,
            ref uint InKey, ref byte InDataA, ref byte InDataB)
        {
            return LibWrap.TVTT_Talk(TokenH, TimeOut, OutKey, ref OutDataA, ref OutDataB,
                                     ref InKey, ref InDataA, ref InDataB);
        }

        public static uint TVTT_FindToken(ref uint TokenH, uint TimeOut, uint OwnerID, byte OwnerMsk, byte Skip,
            ref uint FeatureTblSize, ref uint FeatureTbl)
        {
            return LibWrap.TVTT_FindToken(ref TokenH, TimeOut, OwnerID, OwnerMsk, Skip,
                                          ref FeatureTblSize, ref FeatureTbl);
        }

        public static uint TVTT_StartSession(uint TokenH, uint TimeOut)
        {
            return LibWrap.TVTT_StartSession(TokenH, TimeOut);
        }

        public static uint TVTT_EndSession(uint TokenH)
        {
            return LibWrap.TVTT_EndSession(TokenH);
        }

        public static uint TVTT_FreeToken(uint TokenH)
        {
            return LibWrap.TVTT_FreeToken(TokenH);
        }

        public static uint TVTT_GetSerialNr(uint TokenH, uint TimeOut, ref byte SerialNr)
        {
            return LibWrap.TVTT_GetSerialNr(TokenH, TimeOut, ref SerialNr);
        }
    }
}
