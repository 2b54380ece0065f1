/*
 * Reads a key string from a hardware token and mixes strings through a substitution table.
 * ReadDongleData runs request rounds against GardaRix.TeleToken in a fixed order: fill request
 * buffers, TVTT_Calc, encrypt A and B, TVTT_Talk, decrypt C and D with the returned Counter, then
 * TVTT_Check. All buffers and state words are static KeyMaterial fields shared across calls, and
 * the second round sends the first round's decrypted reply as its request. EncodeWithKey folds
 * each character of p plus the product code through SBox, keyed by every character of l.
 */
using System;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace NorvaRo.Licensing
{
	public partial class ProtTools
	{
		/// <returns>Returns master HW-key string</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string ReadDongleData()
		{
			String l = "";

			try
			{
				// attempt counts inner passes and is reset after each outer retry, while reads
				// counts successful key reads across both outer retries.
				byte attempt = 0;
				int reads = 0;
				int retry = 0;
				// retry is compared before it is incremented, so the outer loop runs for retry
				// values 0 and 1 only.
				while (retry++ < 2)
				{
					bool readOk;
					// The inner loop repeats for as long as each pass completes; any failed step
					// breaks out to the next outer retry.
					do
					{
						readOk = false;
						// Only before the first successful read: if the attempt byte is not valid,
						// IsByteValid(0) is polled up to 20 times, 10 ms apart, waiting about 200
						// ms at most.
						if (!IsByteValid(attempt++) && reads == 0)
						{
							HasLicenseFlag();
							for (int w = 0; w < 20; w++)
							{
								SleepMilliseconds(10);
								if (IsByteValid(0))
								{
									break;
								}
							}
						}
						if (!IsEnvironmentValid())
						{
							HasLicenseFlag();
							break;
						}

						// All four working buffers are cleared first, so no bytes from an earlier
						// exchange end up in the new request or reply.
						AssemblyGuard.ZeroBytes(ref KeyMaterial.KeyBufferA, 16);
						AssemblyGuard.ZeroBytes(ref KeyMaterial.KeyBufferB, 16);
						AssemblyGuard.ZeroBytes(ref KeyMaterial.KeyBufferC, 16);
						AssemblyGuard.ZeroBytes(ref KeyMaterial.KeyBufferD, 16);
						KeyMaterial.StateWordG++;
						KeyMaterial.KeyBufferB[0] = 17;
						KeyMaterial.KeyBufferB[1] = 2;

						GardaRix.TeleToken.TVTT_Calc(KeyMaterial.KeyBufferA, ref KeyMaterial.KeyBufferB);
						GardaRix.TeleToken.TVTT_CryptBlock(
							ref KeyMaterial.KeyBufferA,
							KeyMaterial.StateWordG,
							KeyMaterial.KeyBufferE, 0, 0);
						GardaRix.TeleToken.TVTT_CryptBlock(
							ref KeyMaterial.KeyBufferB,
							KeyMaterial.StateWordG,
							KeyMaterial.KeyBufferE, 1, 0);

						// TVTT_Talk returns a status into StateWordD and writes its reply into C,
						// D and Counter through the ref arguments.
						KeyMaterial.StateWordD = GardaRix.TeleToken.
						TVTT_Talk(KeyMaterial.StateWordE,
							2u, KeyMaterial.StateWordG,
							ref KeyMaterial.KeyBufferA[0],
							ref KeyMaterial.KeyBufferB[0],
							ref KeyMaterial.Counter,
							ref KeyMaterial.KeyBufferC[0],
							ref KeyMaterial.KeyBufferD[0]);

						GardaRix.TeleToken.TVTT_CryptBlock(
							ref KeyMaterial.KeyBufferC,
							KeyMaterial.Counter,
							KeyMaterial.KeyBufferE, 0, 1);
						GardaRix.TeleToken.TVTT_CryptBlock(
							ref KeyMaterial.KeyBufferD,
							KeyMaterial.Counter,
							KeyMaterial.KeyBufferE, 1, 1);

						// The round is accepted only when the status is zero, TVTT_Check returns
						// zero, the first byte of D is zero and Counter is nonzero.
						if (KeyMaterial.StateWordD != 0U ||
							GardaRix.TeleToken.TVTT_Check(KeyMaterial.KeyBufferC, ref KeyMaterial.KeyBufferD) != 0 ||
							KeyMaterial.KeyBufferD[0] != 0 ||
							KeyMaterial.Counter == 0U)
						{
							HasLicenseFlag();
							break;
						}

						AssemblyGuard.ZeroBytes(ref KeyMaterial.KeyBufferA, 16);
						AssemblyGuard.ZeroBytes(ref KeyMaterial.KeyBufferB, 16);
						AssemblyGuard.ZeroBytes(ref KeyMaterial.KeyBufferD, 16);
						KeyMaterial.StateWordG++;
						KeyMaterial.KeyBufferB[0] = 33;
						KeyMaterial.KeyBufferB[1] = 1;
						// The 16 decrypted reply bytes of C become the second request in A; C is
						// then cleared to receive the new reply.
						for (byte n = 0; n < 16; n++)
						{
							KeyMaterial.KeyBufferA[n] = KeyMaterial.KeyBufferC[n];
						}
						AssemblyGuard.ZeroBytes(ref KeyMaterial.KeyBufferC, 16);

						GardaRix.TeleToken.TVTT_Calc(KeyMaterial.KeyBufferA, ref KeyMaterial.KeyBufferB);
						GardaRix.TeleToken.TVTT_CryptBlock(
							ref KeyMaterial.KeyBufferA,
							KeyMaterial.StateWordG,
							KeyMaterial.KeyBufferE, 0, 0);
						GardaRix.TeleToken.TVTT_CryptBlock(
							ref KeyMaterial.KeyBufferB,
							KeyMaterial.StateWordG,
							KeyMaterial.KeyBufferE, 1, 0);

						KeyMaterial.StateWordD = GardaRix.TeleToken.
						TVTT_Talk(KeyMaterial.StateWordE,
							2u, KeyMaterial.StateWordG,
							ref KeyMaterial.KeyBufferA[0],
							ref KeyMaterial.KeyBufferB[0],
							ref KeyMaterial.Counter,
							ref KeyMaterial.KeyBufferC[0],
							ref KeyMaterial.KeyBufferD[0]);

						GardaRix.TeleToken.TVTT_CryptBlock(
							ref KeyMaterial.KeyBufferC,
							KeyMaterial.Counter,
							KeyMaterial.KeyBufferE, 0, 1);
						GardaRix.TeleToken.TVTT_CryptBlock(
							ref KeyMaterial.KeyBufferD,
							KeyMaterial.Counter,
							KeyMaterial.KeyBufferE, 1, 1);

						if (KeyMaterial.StateWordD != 0U ||
							GardaRix.TeleToken.TVTT_Check(KeyMaterial.KeyBufferC, ref KeyMaterial.KeyBufferD) != 0 ||
							KeyMaterial.KeyBufferD[0] != 0 ||
							KeyMaterial.Counter == 0U)
						{
							OpenDevice();
							break;
						}

						// Resetting l keeps only the key from the most recent successful pass.
						l = "";
						// Each adjacent byte pair of C is XORed and formatted, so a 16-byte C
						// yields 8 formatted values.
						for (int i = 0; i < KeyMaterial.KeyBufferC.Length; i += 2)
						{
							int pair = KeyMaterial.KeyBufferC[i] ^ KeyMaterial.KeyBufferC[i + 1];
							l += pair.ToString(Checks.MemoryPatcher.DecryptText(5868));
						}
						reads++;
						IsSessionValid();
						HasLicenseFlag();
						SleepMilliseconds(5);
						readOk = true;
					} while (readOk);
					attempt = 0;
				}
				// If can't calc HW-info, then we won't allow to use this product at all.
				if (reads < 1)
				{
					return "";
				}
			}
			catch (Exception e)
			{
				// Any exception reports ERR_NoDongle with the exception's message and returns an
				// empty string, the same result as when no read succeeded.
				ShowErrorMessage(ErrId.ERR_NoDongle,
					GetExceptionMessage(e),
					Checks.MemoryPatcher.DecryptText(5876));
				HasLicenseFlag();
				return "";
			}
			return l;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CheckDisabled()
		{
			// Always reports not disabled.
			return false;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string EncodeWithKey(string l, string p)
		{
			string pLong="", complexString="";
			int i;
			byte di = 0;

			complexString = "";
			// The output has one character for each character of p plus PROD_CODE.
			pLong = p + ProdValues.ProtStructVProd.PROD_CODE;
			for (int k = 0; k < pLong.Length; k++)
			{
				di = (byte)pLong[k];
				// di takes one SBox lookup per character of l, so an empty l leaves the low byte
				// of the input character unchanged; for example di=10 and l[0]=250 look up
				// SBox[4].
				for (i = 0; i < l.Length; i++)
				{
					di = SBox[
						(di + (byte)l[i]) % 256];
				}
				complexString += (char)di;
			}
			return complexString;
		}
	}
}
