/*
 * Loads, saves or deletes a license file under the common application data folder, chosen by mode.
 * Mode 0 decodes a length-prefixed byte block into '#'-separated tokens and copies them into
 * prodVal, protState and ProtStruct fields before checking them. Mode 1 writes those same fields
 * back in the same token order, first creating any missing folders and the file with an Everyone
 * full-control rule. Mode 2 resets state and removes the file. The token order in mode 0 must stay
 * in step with the write order in mode 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.ServiceModel;
using System.Windows.Forms;
using NorvaRo.Licensing.ProdValues;
using System.Security.Cryptography;
using Checks;

namespace NorvaRo.Licensing
{	
	public partial class ProtTools
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FileProt(int mode)
		{
			string ProgData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MemoryPatcher.DecryptText(3900);
			// All three modes use this one path, built from decoded segments and the product code.
			string FilePath = ProgData + MemoryPatcher.DecryptText(3940) + ProtStructVProd.PROD_CODE + MemoryPatcher.DecryptText(3946);

			switch (mode)
			{
				case 0:
				{
					// The reset runs before any read, so every early false return below follows
					// it.
					ResetProductState();
					if (!File.Exists(FilePath))
					{
						FillCurrentDate();
						return false;
					}

					BinaryReader br = new BinaryReader(File.Open(FilePath, FileMode.Open));
					try
					{
						byte[] Val;
						try
						{
							// The file holds an Int32 byte count followed by that many bytes.
							// Fewer than four bytes makes ReadInt32 throw; the reader is then
							// closed so the file can be deleted.
							int Length = br.ReadInt32();
							Val = br.ReadBytes(Length);
						}
						catch (Exception ex)
						{
							br.Close();
							File.Delete(FilePath);
							ShowErrorMessage(ErrId.ERR_NoInternet, ex.Message, MemoryPatcher.DecryptText(3958));
							return false;
						}

						string LIC;
						DecodeToString(Val, out LIC);
						string[] Tokens;
						Tokens = LIC.Split('#');
						// Every index used below assumes exactly TOKENS_NUM tokens.
						if (Tokens.GetLength(0) != protState.TOKENS_NUM)
						{
							return false;
						}

						int Index;

						// The first MOD_NUM tokens are module flags. For example, with MOD_NUM 3,
						// tokens 0 to 2 are flags and the user name is token 3.
						for (Index = 0; Index < prodVal.MOD_NUM; Index++)
						{
							prodVal.MOD_CODE_VAL[Index] = Tokens[Index] != MemoryPatcher.DecryptText(3966);
						}

						protState.USER_NAME_VAL = Tokens[Index++];
						ProtStruct.USER_CODE_VAL = Tokens[Index++];

						protState.PROD_VER_MAX_VAL = Tokens[Index++];
						protState.PROD_DATE_VAL = Tokens[Index++];
						string s = Tokens[Index++];

						// A non-numeric token makes int.Parse throw; that exception leaves the
						// method once the finally block disposes the reader.
						ProtStruct.PROD_PROTTYP_VAL 
							= (ProtStruct.PROT_TYP)int.Parse(s);
						
						protState.PROD_DAT_YEAR_L = Tokens[Index++];
						protState.PROD_DAT_MONTH_L = Tokens[Index++];
						protState.PROD_DAT_DAY_L = Tokens[Index++];
						protState.PROD_DAT_YEAR_0 = Tokens[Index++];
						protState.PROD_DAT_MONTH_0 = Tokens[Index++];
						protState.PROD_DAT_DAY_0 = Tokens[Index++];
						protState.PROD_VIRTUAL_MACHINE = Tokens[Index++] != MemoryPatcher.DecryptText(3972);
						ProtStruct.COMP_CODE_VAL = Tokens[Index++];
						// false.ToString() gives "False", so the key is "False" plus the user name
						// and product code. Mode 1 passes the same string to SaveLicenseData.
						if (!ValidateProductKey(false.ToString() + protState.USER_NAME_VAL + ProtStructVProd.PROD_CODE))
						{
							return false;
						}
						// The last token must be the "True" or "False" text of whether the
						// protection type is dongle. Mode 1 writes this value at the end.
						if (ProtStruct.COMP_CODE_VAL != (ProtStruct.PROD_PROTTYP_VAL == ProtStruct.PROT_TYP.PROT_TYP_DONGLE).ToString())
						{
							return false;
						}
						if (ProtStruct.COMP_CODE_VAL == MemoryPatcher.DecryptText(3978))
						{
							return false;
						}
						
						// An empty start year fills both date sets with today's date.
						if (protState.PROD_DAT_YEAR_0 == "")
						{
							DateTime now = DateTime.Now;
							protState.PROD_DAT_YEAR_0 = protState.PROD_DAT_YEAR_L = now.Year.ToString();
							protState.PROD_DAT_MONTH_0 = protState.PROD_DAT_MONTH_L = now.Month.ToString();
							protState.PROD_DAT_DAY_0 = protState.PROD_DAT_DAY_L = now.Day.ToString();
						}
					}
					finally
					{
						if (br != null)
							((IDisposable)br).Dispose();
					}
					return true;
				}

				case 1:
				{
					// Writing proceeds only when WRITE_INCORRECT or GLOBAL_INIT_OK is set, and
					// then only if IsHardDongle(true) passes.
					if (!protState.WRITE_INCORRECT && !protState.GLOBAL_INIT_OK)
					{
						return false;
					}
					if (!IsHardDongle(true))
					{
						return false;
					}

					// Any exception during folder, file or write work turns into false.
					try
					{
						if (!File.Exists(FilePath))
						{
							SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
							FileSystemAccessRule fileRule = new FileSystemAccessRule(sid, FileSystemRights.FullControl, InheritanceFlags.None, PropagationFlags.None, AccessControlType.Allow);

							string[] Folders = Path.GetDirectoryName(FilePath).Split('\\');

							// The loop starts at 1, so the drive part is never created. For
							// example, parts ["C:","A","B"] build two-part and then three-part
							// paths.
							for (int i = 1; i < Folders.Length; i++)
							{
								string Path2 = string.Join(MemoryPatcher.DecryptText(3988), Folders.Take(i + 1));
								if (!Directory.Exists(Path2))
								{
									Directory.CreateDirectory(Path2);
									// A new folder gets its parent's access rules plus the
									// Everyone rule.
									DirectorySecurity Dirtection = Directory.GetAccessControl(Path.GetDirectoryName(Path2));
									Dirtection.AddAccessRule(fileRule);
									new DirectoryInfo(Path2).SetAccessControl(Dirtection);
								}
							}

							// Closing the handle at once frees the file for the ACL change and the
							// reopen below.
							File.Create(FilePath).Close();
							FileSecurity security = File.GetAccessControl(FilePath);
							security.SetAccessRule(fileRule);
							new FileInfo(FilePath).SetAccessControl(security);
						}

						BinaryWriter bw = new BinaryWriter(File.Open(FilePath, FileMode.Open));
						try
						{
							string content = "";
							for (int i = 0; i < prodVal.MOD_NUM; i++)
							{
								content += (prodVal.MOD_CODE_VAL[i] ? MemoryPatcher.DecryptText(4000) : MemoryPatcher.DecryptText(3994)) + MemoryPatcher.DecryptText(4006);
							}
							content += protState.USER_NAME_VAL + MemoryPatcher.DecryptText(4012);
							content += ProtStruct.USER_CODE_VAL + MemoryPatcher.DecryptText(4018);
							content += protState.PROD_VER_MAX_VAL + MemoryPatcher.DecryptText(4024);
							content += protState.PROD_DATE_VAL + MemoryPatcher.DecryptText(4030);
							content += ((int)ProtStruct.PROD_PROTTYP_VAL).ToString() + MemoryPatcher.DecryptText(4036);
							content += protState.PROD_DAT_YEAR_L + MemoryPatcher.DecryptText(4042);
							content += protState.PROD_DAT_MONTH_L + MemoryPatcher.DecryptText(4048);
							content += protState.PROD_DAT_DAY_L + MemoryPatcher.DecryptText(4054);
							content += protState.PROD_DAT_YEAR_0 + MemoryPatcher.DecryptText(4060);
							content += protState.PROD_DAT_MONTH_0 + MemoryPatcher.DecryptText(4066);
							content += protState.PROD_DAT_DAY_0 + MemoryPatcher.DecryptText(4072);
							content += (protState.PROD_VIRTUAL_MACHINE ? MemoryPatcher.DecryptText(4084) : MemoryPatcher.DecryptText(4078)) + MemoryPatcher.DecryptText(4090);
							content += (ProtStruct.PROD_PROTTYP_VAL == ProtStruct.PROT_TYP.PROT_TYP_DONGLE).ToString() + MemoryPatcher.DecryptText(4096);

							byte[] Val;
							ToKeyBytes(content, out Val);

							// The length prefix matches what mode 0 reads back.
							bw.Write(Val.Length);
							bw.Write(Val);
							SaveLicenseData(false.ToString() + protState.USER_NAME_VAL + ProtStructVProd.PROD_CODE);
							// The flag is cleared only after the bytes and the SaveLicenseData key
							// are both written.
							protState.WRITE_INCORRECT = false;
						}
						finally
						{
							if (bw != null)
								((IDisposable)bw).Dispose();
						}
					}
					catch
					{
						return false;
					}
					return true;
				}

				case 2:
				{
					ResetProductState();
					File.Delete(FilePath);
					// File.Delete does not throw for a missing file, so the Exists check confirms
					// the file is gone.
					if (File.Exists(FilePath))
					{
						return false;
					}
					return true;
				}

				default:
					// Any other mode does nothing and reports success.
					return true;
			}
		}
	}	
}
