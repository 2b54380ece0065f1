/*
 * Encrypts and decrypts one 16-byte block in place with AES-128. A 16-byte key is expanded into 11
 * round keys. The state then goes through an initial key addition, nine full rounds and a final
 * round without column mixing. The public entry points load key and block into 4x4 matrices and
 * call KeyExpansion. They then chain AddRoundKey, SubBytes, ShiftRows and MixColumns, or their
 * inverses in reverse order, and write the state back over the same bytes of data.
 */
using System.Runtime.CompilerServices;

namespace GardaRix
{
	public partial class rijndael
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte Multiply(byte left, byte right)
		{
			// Multiplies in GF(2^8) by adding logarithms modulo 255, the order of the field's
			// multiplicative group, and taking the antilog. Zero has no logarithm, so a zero
			// operand returns 0 directly.
			if (left != 0 && right != 0)
			{
				return ExpTable[(LogTable[(int)left] + LogTable[(int)right]) % 255];
			}
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddRoundKey(ref byte[,] state, byte[,] roundKey)
		{
			// XOR is its own inverse, so this same routine both applies and removes a round key.
			for (int row = 0; row < 4; row++)
			{
				for (int column = 0; column < 4; column++)
				{
					state[row, column] ^= GetCell(roundKey, row, column);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SubBytes(ref byte[,] state, byte[] box)
		{
			for (int row = 0; row < 4; row++)
			{
				for (int column = 0; column < 4; column++)
				{
					// Replaces each byte with its table entry; passing SBox or InverseSBox chooses
					// the direction.
					SetCell(state, row, column, box[(int)state[row, column]]);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void MixColumns(ref byte[,] state)
		{
			// Results go to a scratch matrix because each output byte reads four bytes of its
			// column. Writing in place would feed already mixed bytes into later rows.
			byte[,] mixed = new byte[4, 4];
			for (int column = 0; column < 4; column++)
			{
				for (int row = 0; row < 4; row++)
				{
					// Row r becomes 2·s[r] ^ 3·s[r+1] ^ s[r+2] ^ s[r+3], with rows wrapping mod 4;
					// for row 3 that reads rows 3, 0, 1, 2.
					SetCell(mixed, row, column, (byte)(Multiply(2, GetCell(state, row, column)) ^ Multiply(3, GetCell(state, (row + 1) % 4, column)) ^ GetCell(state, (row + 2) % 4, column) ^ GetCell(state, (row + 3) % 4, column)));
				}
			}
			for (int row = 0; row < 4; row++)
			{
				for (int column = 0; column < 4; column++)
				{
					SetCell(state, row, column, GetCell(mixed, row, column));
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void InvMixColumns(ref byte[,] state)
		{
			byte[,] mixed = new byte[4, 4];
			for (int column = 0; column < 4; column++)
			{
				for (int row = 0; row < 4; row++)
				{
					// Coefficients 14, 11, 13 and 9 undo the 2, 3, 1, 1 applied by MixColumns.
					SetCell(mixed, row, column, (byte)(Multiply(14, GetCell(state, row, column)) ^ Multiply(11, GetCell(state, (row + 1) % 4, column)) ^ Multiply(13, state[(row + 2) % 4, column]) ^ Multiply(9, GetCell(state, (row + 3) % 4, column))));
				}
			}
			for (int row = 0; row < 4; row++)
			{
				for (int column = 0; column < 4; column++)
				{
					SetCell(state, row, column, GetCell(mixed, row, column));
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShiftRows(ref byte[,] state, byte direction)
		{
			byte[] shifted = new byte[4];
			// Row 0 is never shifted. Each other row is rotated left by the offset stored for that
			// row and direction, and is buffered in shifted so every read sees the unrotated row.
			for (int row = 1; row < 4; row++)
			{
				for (int column = 0; column < 4; column++)
				{
					shifted[column] = GetCell(state, row, (column + GetCell(ShiftOffsets, 0, row, (int)direction)) % 4);
				}
				for (int column = 0; column < 4; column++)
				{
					SetCell(state, row, column, shifted[column]);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int KeyExpansion(byte[,] key, ref byte[][,] roundKeys)
		{
			int roundConstantIndex = 0;
			byte[,] words = new byte[4, 4];
			for (int column = 0; column < 4; column++)
			{
				for (int row = 0; row < 4; row++)
				{
					SetCell(words, row, column, GetCell(key, row, column));
				}
			}
			int index = 0;
			// The first four words are the key itself and fill roundKeys[0]. Word index goes to
			// column index % 4 of roundKeys[index / 4], so word 5 becomes column 1 of
			// roundKeys[1].
			for (int column = 0; column < 4 && index < 44; column++, index++)
			{
				for (int row = 0; row < 4; row++)
				{
					SetCell(roundKeys[index / 4], row, index % 4, words[row, column]);
				}
			}
			// Ten passes of four words bring the total to 44 words, which fill 11 round keys.
			while (index < 44)
			{
				for (int row = 0; row < 4; row++)
				{
					// Substitutes the last word rotated up one byte, so row 0 takes SBox of row 1,
					// and XORs the result into the first word.
					words[row, 0] ^= SBox[(int)GetCell(words, (row + 1) % 4, 3)];
				}
				// The round constant touches only the first byte; roundConstantIndex runs 0 to 9
				// across the ten passes.
				words[0, 0] ^= RoundConstants[roundConstantIndex++];
				// Each later word XORs in its left neighbour, which was already updated this pass,
				// so the chain must run left to right.
				for (int column = 1; column < 4; column++)
				{
					for (int row = 0; row < 4; row++)
					{
						words[row, column] ^= GetCell(words, row, column - 1);
					}
				}
				for (int column = 0; column < 4 && index < 44; column++, index++)
				{
					for (int row = 0; row < 4; row++)
					{
						SetCell(roundKeys[index / 4], row, index % 4, words[row, column]);
					}
				}
			}
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int rijndaelEncrypt(byte[] keyTab, ref byte[] data, uint offset)
		{
			byte[][,] roundKeys = new byte[12][,];
			for (int i = 0; i < 12; i++)
			{
				roundKeys[i] = new byte[4, 4];
			}
			byte[,] state = new byte[4, 4];
			byte[,] key = new byte[4, 4];
			byte index = 0;
			// Key and block are both read row by row, so byte offset + 4·row + column lands in
			// state[row, column]. keyTab needs 16 bytes, and data needs 16 bytes starting at
			// offset.
			for (int row = 0; row < 4; row++)
			{
				for (int column = 0; column < 4; column++)
				{
					SetCell(key, row, column, keyTab[(int)index]);
					SetCell(state, row, column, data[index + offset]);
					index++;
				}
			}
			// KeyExpansion must run before any round, because every AddRoundKey reads its output.
			if (KeyExpansion(key, ref roundKeys) != 0)
			{
				return -1;
			}
			AddRoundKey(ref state, roundKeys[0]);
			for (int round = 1; round < 10; round++)
			{
				SubBytes(ref state, SBox);
				ShiftRows(ref state, 0);
				MixColumns(ref state);
				AddRoundKey(ref state, roundKeys[round]);
			}
			// The final round omits MixColumns.
			SubBytes(ref state, SBox);
			ShiftRows(ref state, 0);
			AddRoundKey(ref state, roundKeys[10]);
			index = 0;
			// The ciphertext is written over the same 16 bytes that were read, in the same
			// row-major order.
			for (int row = 0; row < 4; row++)
			{
				for (int column = 0; column < 4; column++)
				{
					data[index + offset] = state[row, column];
					index++;
				}
			}
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int rijndaelEncrypt(byte[] keyTab, ref byte[] data)
		{
			return rijndaelEncrypt(keyTab, ref data, 0u);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int rijndaelDecrypt(byte[] keyTab, ref byte[] data, uint offset)
		{
			byte[][,] roundKeys = new byte[12][,];
			for (int i = 0; i < 12; i++)
			{
				roundKeys[i] = new byte[4, 4];
			}
			byte[,] state = new byte[4, 4];
			byte[,] key = new byte[4, 4];
			byte index = 0;
			for (int row = 0; row < 4; row++)
			{
				for (int column = 0; column < 4; column++)
				{
					SetCell(key, row, column, keyTab[(int)index]);
					SetCell(state, row, column, data[index + offset]);
					index++;
				}
			}
			if (KeyExpansion(key, ref roundKeys) != 0)
			{
				return -1;
			}
			// Undoes encryption in reverse, starting with round key 10. Within each pass the round
			// key is removed before InvMixColumns, because encryption mixed before adding it.
			AddRoundKey(ref state, roundKeys[10]);
			SubBytes(ref state, InverseSBox);
			ShiftRows(ref state, 1);
			for (int round = 9; round > 0; round--)
			{
				AddRoundKey(ref state, roundKeys[round]);
				InvMixColumns(ref state);
				SubBytes(ref state, InverseSBox);
				ShiftRows(ref state, 1);
			}
			// Removing round key 0 last restores the plaintext, which is written back in place.
			AddRoundKey(ref state, roundKeys[0]);
			index = 0;
			for (int row = 0; row < 4; row++)
			{
				for (int column = 0; column < 4; column++)
				{
					data[index + offset] = GetCell(state, row, column);
					index++;
				}
			}
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int rijndaelDecrypt(byte[] keyTab, ref byte[] data)
		{
			return rijndaelDecrypt(keyTab, ref data, 0u);
		}

		private const byte Rounds = 10;

		private const byte BlockColumns = 4;

		private const byte KeyColumns = 4;

		private const byte StateRows = 4;

		private const byte WordBytes = 4;

		/// <summary>
		/// Ten rounds plus the initial key addition need eleven round keys.
		/// </summary>
		private const byte RoundKeyCount = 11;

		/// <summary>
		/// Matches the direction rijndaelEncrypt passes to ShiftRows; decryption passes 1.
		/// </summary>
		private const byte EncryptDirection = 0;

		private const int Failure = -1;

		private const int Success = 0;

		/// <summary>
		/// Log table for Multiply; its sums are reduced mod 255 before indexing ExpTable.
		/// </summary>
		private static readonly byte[] LogTable;

		private static readonly byte[] ExpTable;

		private static readonly byte[] SBox;

		private static readonly byte[] InverseSBox;

		private static readonly byte[,] MixMatrix;

		private static readonly byte[] RoundConstants;

		/// <summary>
		/// ShiftRows reads a row's rotation from [0, row, direction].
		/// </summary>
		private static readonly byte[,,] ShiftOffsets;
	}
}
