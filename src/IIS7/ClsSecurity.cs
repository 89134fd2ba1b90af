using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IIS7
{
	public abstract class ClsSecurity
	{
		public static string Encode(string data, string KEY_64, string IV_64)
		{
			bool flag3 = KEY_64.Length > 8;
			if (flag3)
			{
				KEY_64 = KEY_64.Substring(0, 8);
			}
			bool flag = IV_64.Length > 8;
			if (flag)
			{
				IV_64 = IV_64.Substring(0, 8);
			}
			bool flag4 = KEY_64.Length < 8;
			if (flag4)
			{
				KEY_64 = KEY_64.PadRight(8);
			}
			bool flag2 = IV_64.Length < 8;
			if (flag2)
			{
				IV_64 = IV_64.PadRight(8);
			}
			byte[] key = Encoding.ASCII.GetBytes(KEY_64);
			byte[] iv_Bytes = Encoding.ASCII.GetBytes(IV_64);
			DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
			int keySize = provider.KeySize;
			MemoryStream stream = new MemoryStream();
			ICryptoTransform provider2 = provider.CreateEncryptor(key, iv_Bytes);
			CryptoStream csstream = new CryptoStream(stream, provider2, CryptoStreamMode.Write);
			StreamWriter sw = new StreamWriter(csstream);
			sw.Write(data);
			sw.Flush();
			csstream.FlushFinalBlock();
			sw.Flush();
			return Convert.ToBase64String(stream.GetBuffer(), 0, (int)stream.Length);
		}

		public static string DeCode(string data, string KEY_64, string IV_64)
		{
			bool flag3 = KEY_64.Length > 8;
			if (flag3)
			{
				KEY_64 = KEY_64.Substring(0, 8);
			}
			bool flag = IV_64.Length > 8;
			if (flag)
			{
				IV_64 = IV_64.Substring(0, 8);
			}
			bool flag4 = KEY_64.Length < 8;
			if (flag4)
			{
				KEY_64 = KEY_64.PadRight(8);
			}
			bool flag2 = IV_64.Length < 8;
			if (flag2)
			{
				IV_64 = IV_64.PadRight(8);
			}
			byte[] key = Encoding.ASCII.GetBytes(KEY_64);
			byte[] iv_Bytes = Encoding.ASCII.GetBytes(IV_64);
			byte[] iv = null;
			try
			{
				iv = Convert.FromBase64String(data);
			}
			catch
			{
				return null;
			}
			DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
			MemoryStream stream = new MemoryStream(iv);
			ICryptoTransform provider2 = provider.CreateDecryptor(key, iv_Bytes);
			CryptoStream csstream = new CryptoStream(stream, provider2, CryptoStreamMode.Read);
			StreamReader sr = new StreamReader(csstream);
			string deData = sr.ReadToEnd();
			return deData;
		}

		public static string AESEncrypt(string text, string password, string iv)
		{
			RijndaelManaged rijndaelCipher = new RijndaelManaged();
			rijndaelCipher.Mode = CipherMode.CBC;
			rijndaelCipher.Padding = PaddingMode.PKCS7;
			rijndaelCipher.KeySize = 128;
			rijndaelCipher.BlockSize = 128;
			byte[] pwdBytes = Encoding.UTF8.GetBytes(password);
			byte[] keyBytes = new byte[16];
			int len = pwdBytes.Length;
			bool flag = len > keyBytes.Length;
			if (flag)
			{
				len = keyBytes.Length;
			}
			Array.Copy(pwdBytes, keyBytes, len);
			rijndaelCipher.Key = keyBytes;
			byte[] res = Encoding.UTF8.GetBytes(iv);
			rijndaelCipher.IV = res;
			ICryptoTransform transform = rijndaelCipher.CreateEncryptor();
			byte[] plainText = Encoding.UTF8.GetBytes(text);
			byte[] cipherBytes = transform.TransformFinalBlock(plainText, 0, plainText.Length);
			return Convert.ToBase64String(cipherBytes);
		}

		public static string AESDecrypt(string text, string password, string iv)
		{
			RijndaelManaged rijndaelCipher = new RijndaelManaged();
			rijndaelCipher.Mode = CipherMode.CBC;
			rijndaelCipher.Padding = PaddingMode.PKCS7;
			rijndaelCipher.KeySize = 128;
			rijndaelCipher.BlockSize = 128;
			byte[] encryptedData = Convert.FromBase64String(text);
			byte[] pwdBytes = Encoding.UTF8.GetBytes(password);
			byte[] keyBytes = new byte[16];
			int len = pwdBytes.Length;
			bool flag = len > keyBytes.Length;
			if (flag)
			{
				len = keyBytes.Length;
			}
			Array.Copy(pwdBytes, keyBytes, len);
			rijndaelCipher.Key = keyBytes;
			byte[] res = Encoding.UTF8.GetBytes(iv);
			rijndaelCipher.IV = res;
			ICryptoTransform transform = rijndaelCipher.CreateDecryptor();
			byte[] plainText = transform.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
			return Encoding.UTF8.GetString(plainText);
		}

		public static string EncodeBase64(string code_type, string code)
		{
			string encode = "";
			byte[] bytes = Encoding.GetEncoding(code_type).GetBytes(code);
			try
			{
				encode = Convert.ToBase64String(bytes);
			}
			catch
			{
				encode = code;
			}
			return encode;
		}

		public static string DecodeBase64(string code_type, string code)
		{
			string decode = "";
			byte[] bytes = Convert.FromBase64String(code);
			try
			{
				decode = Encoding.GetEncoding(code_type).GetString(bytes);
			}
			catch
			{
				decode = code;
			}
			return decode;
		}

		public static string EncodeBase64(Encoding encodeType, string source)
		{
			string encode = string.Empty;
			byte[] bytes = encodeType.GetBytes(source);
			try
			{
				encode = Convert.ToBase64String(bytes);
			}
			catch
			{
				encode = source;
			}
			return encode;
		}

		public static string DecodeBase64(Encoding encode, string result)
		{
			string decode = "";
			byte[] bytes = Convert.FromBase64String(result);
			try
			{
				decode = encode.GetString(bytes);
			}
			catch
			{
				decode = result;
			}
			return decode;
		}

		private static bool CheckUtf8(byte[] input)
		{
			int encbyte_cnt = 1;
			int pos = 0;
			while (pos < input.Length)
			{
				byte code = input[pos];
				bool flag = encbyte_cnt == 1;
				if (flag)
				{
					bool findbit = code >= 128;
					if (findbit)
					{
						while (((code = (byte)(code << 1)) & 128) != 0)
						{
							encbyte_cnt++;
						}
						bool flag3 = encbyte_cnt == 1 || encbyte_cnt > 6;
						if (flag3)
						{
							return false;
						}
					}
				}
				else
				{
					bool flag5 = (code & 192) != 128;
					if (flag5)
					{
						return false;
					}
					encbyte_cnt--;
				}
				pos++;
			}
			bool flag6 = encbyte_cnt > 1;
			if (flag6)
			{
				return false;
			}
			return true;
		}

		public static Encoding GetByteEncoding(byte[] data)
		{
			Encoding encode = Encoding.Default;
			byte[] input = data;
			bool value = ClsSecurity.CheckUtf8(input) || (input[0] == 239 && input[1] == 187 && input[2] == 191);
			Encoding result;
			if (value)
			{
				result = Encoding.UTF8;
			}
			else
			{
				bool value2 = input[0] == 254 && input[1] == 255 && input[2] == 0;
				if (value2)
				{
					result = Encoding.BigEndianUnicode;
				}
				else
				{
					bool value3 = input[0] == byte.MaxValue && input[1] == 254 && input[2] == 65;
					if (value3)
					{
						result = Encoding.Unicode;
					}
					else
					{
						result = encode;
					}
				}
			}
			return result;
		}

		public static string Encrypt(string str, string key, Encoding encoding = null)
		{
			bool flag = encoding == null;
			if (flag)
			{
				encoding = Encoding.Default;
			}
			DateTime now = DateTime.Now;
			string enString = ClsSecurity.GenerateMD5(now.ToString());
			string initKey = string.Empty;
			int num = str.Length;
			int i = 0;
			int j = 0;
			while (i < num)
			{
				bool flag3 = j == 32;
				if (flag3)
				{
					j = 0;
				}
				initKey += enString[j].ToString() + Convert.ToChar((int)str[i] ^ (int)enString[j]).ToString();
				i++;
				j++;
			}
			return ClsSecurity.EncodeBase64(encoding, ClsSecurity.XorWithKeyHash(initKey, key));
		}

		public static string Decrypt(string str, string key, Encoding encoding = null)
		{
			bool flag = encoding == null;
			if (flag)
			{
				encoding = Encoding.Default;
			}
			string signature = ClsSecurity.XorWithKeyHash(ClsSecurity.DecodeBase64(encoding, str), key);
			int num = signature.Length;
			string miwen = string.Empty;
			int i = 0;
			bool flag2 = i < num - 1;
			while (flag2)
			{
				miwen += Convert.ToChar((int)signature[i] ^ (int)signature[++i]).ToString();
				i++;
				flag2 = (i < num - 1);
			}
			return miwen;
		}

		private static string XorWithKeyHash(string text, string key)
		{
			string g = ClsSecurity.GenerateMD5(key);
			string b = string.Empty;
			int a = text.Length;
			int j = 0;
			int k = 0;
			while (j < a)
			{
				bool flag2 = k == 32;
				if (flag2)
				{
					k = 0;
				}
				b += Convert.ToChar((int)text[j] ^ (int)g[k]).ToString();
				j++;
				k++;
			}
			return b;
		}

		public static bool IsBase64(string base64Str)
		{
			byte[] s = null;
			return ClsSecurity.IsBase64(base64Str, out s);
		}

		private static bool IsBase64(string substiture, out byte[] bytes)
		{
			bool ok = false;
			bytes = null;
			bool isEmpty = string.IsNullOrEmpty(substiture);
			if (isEmpty)
			{
				return false;
			}
			bool hasHeader = substiture.Contains(StringTable.StringLookup.GetText2(13678));
			if (hasHeader)
			{
				substiture = substiture.Split(new char[]
				{
					','
				})[1];
			}
			bool isMode4Base = substiture.Length % 4 != 0;
			if (isMode4Base)
			{
				ok = false;
			}
			else
			{
				try
				{
					bytes = Convert.FromBase64String(substiture);
					ok = true;
				}
				catch (FormatException)
				{
					ok = false;
				}
			}
			return ok;
		}

		public static string GenerateMD5(string txt)
		{
			bool flag = txt == null;
			string result;
			if (flag)
			{
				result = "";
			}
			else
			{
				try
				{
					using (MD5 md5 = MD5.Create())
					{
						byte[] encryptInputBytes = Encoding.Default.GetBytes(txt);
						byte[] hash = md5.ComputeHash(encryptInputBytes);
						StringBuilder sb = new StringBuilder();
						for (int i = 0; i < hash.Length; i++)
						{
							sb.Append(hash[i].ToString(StringTable.StringLookup.GetText2(30086)));
						}
						result = sb.ToString();
					}
				}
				catch
				{
					result = "";
				}
			}
			return result;
		}

		public static string GenerateMD5(Stream inputStream)
		{
			string result;
			using (MD5 md5hash = MD5.Create())
			{
				byte[] data = md5hash.ComputeHash(inputStream);
				StringBuilder sBuilder = new StringBuilder();
				for (int i = 0; i < data.Length; i++)
				{
					sBuilder.Append(data[i].ToString(StringTable.StringLookup.GetText2(30086)));
				}
				result = sBuilder.ToString();
			}
			return result;
		}

		public static string PinYinToChinese(string pinyin)
		{
			bool hasPinyinTone = pinyin.Contains(StringTable.StringLookup.GetText2(30094));
			string result;
			if (hasPinyinTone)
			{
				string[] pinyinList = pinyin.Split(new char[]
				{
					'|'
				});
				string pinyinTone = StringTable.StringLookup.GetText2(30128);
				bool isHasId = pinyinList[0].Split(new char[]
				{
					'='
				}).Length > 1;
				if (isHasId)
				{
					pinyinTone = pinyinList[0].Split(new char[]
					{
						'='
					})[1];
				}
				result = ClsSecurity.pinyinTexts[0] + StringTable.StringLookup.GetText2(30138) + pinyinTone;
			}
			else
			{
				bool hasSecondText = pinyin.Contains(StringTable.StringLookup.GetText2(30144));
				if (hasSecondText)
				{
					result = ClsSecurity.pinyinTexts[1];
				}
				else
				{
					bool hasThirdText = pinyin.Contains(StringTable.StringLookup.GetText2(30156));
					if (hasThirdText)
					{
						result = ClsSecurity.pinyinTexts[2];
					}
					else
					{
						bool keepPinyin = pinyin.Contains(StringTable.StringLookup.GetText2(30196));
						if (keepPinyin)
						{
							result = pinyin;
						}
						else
						{
							result = null;
						}
					}
				}
			}
			return result;
		}

		private static char[] splitChars;

		private static string[] pinyinTexts;
	}
}
