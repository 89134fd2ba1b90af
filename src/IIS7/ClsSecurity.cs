/*
 * Provides string encryption and encoding helpers. These are DES and AES-CBC round trips keyed
 * from strings, Base64 conversion under a chosen text encoding, a byte-level encoding guess, a
 * salted XOR scheme keyed by an MD5 digest string, Base64 validation and MD5 hashing.
 * Encode/DeCode and AESEncrypt/AESDecrypt are symmetric pairs that derive key and IV the same way,
 * so text from one only decodes with its partner and the same strings. Encrypt salts its input,
 * masks it through XorWithKeyHash and Base64-encodes it, and Decrypt undoes those steps in
 * reverse. GenerateMD5 supplies both the salt and the key mask.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IIS7
{
	public abstract class ClsSecurity
	{
		/// <summary>
		/// Normalizes key and IV to exactly 8 characters by truncating or padding with spaces, so
		/// key "abc" becomes "abc" plus five spaces. It then writes data through a DES CryptoStream
		/// into memory and returns the ciphertext as Base64.
		/// </summary>
		public static string Encode(string data, string KEY_64, string IV_64)
		{
			if (KEY_64.Length > 8)
			{
				KEY_64 = KEY_64.Substring(0, 8);
			}
			if (IV_64.Length > 8)
			{
				IV_64 = IV_64.Substring(0, 8);
			}
			if (KEY_64.Length < 8)
			{
				KEY_64 = KEY_64.PadRight(8);
			}
			if (IV_64.Length < 8)
			{
				IV_64 = IV_64.PadRight(8);
			}
			// ASCII yields one byte per character, so the 8-character strings give the 8-byte key
			// and IV that DES uses.
			byte[] key = Encoding.ASCII.GetBytes(KEY_64);
			byte[] iv_Bytes = Encoding.ASCII.GetBytes(IV_64);
			DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
			MemoryStream stream = new MemoryStream();
			ICryptoTransform encryptor = provider.CreateEncryptor(key, iv_Bytes);
			CryptoStream csstream = new CryptoStream(stream, encryptor, CryptoStreamMode.Write);
			StreamWriter sw = new StreamWriter(csstream);
			sw.Write(data);
			// The writer is flushed first so its buffered text reaches the cipher before
			// FlushFinalBlock writes the padded last block.
			sw.Flush();
			csstream.FlushFinalBlock();
			sw.Flush();
			// GetBuffer can return an array longer than what was written, so only stream.Length
			// bytes are encoded.
			return Convert.ToBase64String(stream.GetBuffer(), 0, (int)stream.Length);
		}

		/// <summary>
		/// Applies the same 8-character key and IV normalization as Encode, so both must get the
		/// same strings. Returns null when data is not valid Base64, and otherwise decrypts and
		/// reads the whole plaintext.
		/// </summary>
		public static string DeCode(string data, string KEY_64, string IV_64)
		{
			if (KEY_64.Length > 8)
			{
				KEY_64 = KEY_64.Substring(0, 8);
			}
			if (IV_64.Length > 8)
			{
				IV_64 = IV_64.Substring(0, 8);
			}
			if (KEY_64.Length < 8)
			{
				KEY_64 = KEY_64.PadRight(8);
			}
			if (IV_64.Length < 8)
			{
				IV_64 = IV_64.PadRight(8);
			}
			byte[] key = Encoding.ASCII.GetBytes(KEY_64);
			byte[] iv_Bytes = Encoding.ASCII.GetBytes(IV_64);
			byte[] encrypted = null;
			try
			{
				encrypted = Convert.FromBase64String(data);
			}
			catch
			{
				return null;
			}
			DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
			MemoryStream stream = new MemoryStream(encrypted);
			ICryptoTransform decryptor = provider.CreateDecryptor(key, iv_Bytes);
			CryptoStream csstream = new CryptoStream(stream, decryptor, CryptoStreamMode.Read);
			StreamReader sr = new StreamReader(csstream);
			string deData = sr.ReadToEnd();
			return deData;
		}

		/// <summary>
		/// The key is the UTF-8 password copied into 16 zero-filled bytes, so "secret" gives 6
		/// bytes plus 10 zeros and longer passwords are cut to 16 bytes. The IV is the UTF-8 bytes
		/// of iv used as they are, so it must encode to 16 bytes to match the 128-bit block.
		/// </summary>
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
			if (len > keyBytes.Length)
			{
				len = keyBytes.Length;
			}
			Array.Copy(pwdBytes, keyBytes, len);
			rijndaelCipher.Key = keyBytes;
			byte[] res = Encoding.UTF8.GetBytes(iv);
			rijndaelCipher.IV = res;
			ICryptoTransform transform = rijndaelCipher.CreateEncryptor();
			byte[] plainText = Encoding.UTF8.GetBytes(text);
			// TransformFinalBlock processes all input in one call and adds PKCS7 padding, so
			// output grows to the next multiple of 16; a 16-byte input gives 32 bytes.
			byte[] cipherBytes = transform.TransformFinalBlock(plainText, 0, plainText.Length);
			return Convert.ToBase64String(cipherBytes);
		}

		/// <summary>
		/// Mirrors AESEncrypt's key and IV derivation. Here malformed Base64 in text throws from
		/// FromBase64String, whereas DeCode returns null.
		/// </summary>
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
			if (len > keyBytes.Length)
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

		/// <summary>
		/// The encoding lookup sits outside the try, so an unknown code_type throws; only the
		/// Base64 step falls back to returning code unchanged.
		/// </summary>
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

		/// <summary>
		/// Base64 decoding runs before the try, so malformed input throws; only the text-decoding
		/// step falls back to returning code.
		/// </summary>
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

		/// <summary>
		/// Same as the name-based overload but takes the Encoding directly; Encrypt uses this form.
		/// </summary>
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

		/// <summary>
		/// Encoding-object counterpart of the name-based decoder; Decrypt uses this form.
		/// </summary>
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

		/// <summary>
		/// Walks the bytes, tracking the length of the current multi-byte sequence. A lead byte of
		/// 128 or more counts its leading 1 bits; one (a stray continuation byte) or more than 6
		/// fails, and each following byte must match 10xxxxxx. For example, 0xE4 has three leading
		/// ones, so two continuation bytes must follow. Input that ends mid-sequence fails, and
		/// pure ASCII or an empty array passes.
		/// </summary>
		private static bool CheckUtf8(byte[] input)
		{
			int encbyte_cnt = 1;
			int pos = 0;
			while (pos < input.Length)
			{
				byte code = input[pos];
				if (encbyte_cnt == 1)
				{
					bool findbit = code >= 128;
					if (findbit)
					{
						// Each shift drops the top bit, so every further set bit adds one to the
						// sequence length.
						while (((code = (byte)(code << 1)) & 128) != 0)
						{
							encbyte_cnt++;
						}
						if (encbyte_cnt == 1 || encbyte_cnt > 6)
						{
							return false;
						}
					}
				}
				else
				{
					if ((code & 192) != 128)
					{
						return false;
					}
					encbyte_cnt--;
				}
				pos++;
			}
			if (encbyte_cnt > 1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Prefers UTF-8 when the bytes validate or start with the UTF-8 BOM. It then checks fixed
		/// three-byte prefixes for big- and little-endian UTF-16 and otherwise returns
		/// Encoding.Default. An empty array validates as UTF-8, so it returns UTF8 without
		/// indexing.
		/// </summary>
		public static Encoding GetByteEncoding(byte[] data)
		{
			Encoding encode = Encoding.Default;
			Encoding result;
			if (ClsSecurity.CheckUtf8(data) || (data[0] == 239 && data[1] == 187 && data[2] == 191))
			{
				result = Encoding.UTF8;
			}
			else
			{
				if (data[0] == 254 && data[1] == 255 && data[2] == 0)
				{
					result = Encoding.BigEndianUnicode;
				}
				else
				{
					if (data[0] == byte.MaxValue && data[1] == 254 && data[2] == 65)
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

		/// <summary>
		/// The salt is the MD5 string of the current time, so equal inputs encrypt differently on
		/// each call. Each plain character becomes a salt character followed by plain XOR salt,
		/// which doubles the length, and the salt index wraps after 32.
		/// </summary>
		public static string Encrypt(string str, string key, Encoding encoding = null)
		{
			if (encoding == null)
			{
				encoding = Encoding.Default;
			}
			DateTime now = DateTime.Now;
			string salt = ClsSecurity.GenerateMD5(now.ToString());
			string salted = string.Empty;
			int length = str.Length;
			int i = 0;
			int j = 0;
			while (i < length)
			{
				if (j == 32)
				{
					j = 0;
				}
				// Pairing lets Decrypt recover p as s XOR (p XOR s). For example, 'A' (65) with
				// salt '3' (51) stores '3' and then the character 114.
				salted += salt[j].ToString() + Convert.ToChar(str[i] ^ salt[j]).ToString();
				i++;
				j++;
			}
			return ClsSecurity.EncodeBase64(encoding, ClsSecurity.XorWithKeyHash(salted, key));
		}

		public static string Decrypt(string str, string key, Encoding encoding = null)
		{
			if (encoding == null)
			{
				encoding = Encoding.Default;
			}
			// Reverses Encrypt: Base64-decode, unmask with the key hash, then XOR each pair of
			// characters. An odd trailing character is ignored.
			string salted = ClsSecurity.XorWithKeyHash(ClsSecurity.DecodeBase64(encoding, str), key);
			int length = salted.Length;
			string plain = string.Empty;
			int i = 0;
			while (i < length - 1)
			{
				// The ++i moves to the pair's second character and the i++ below moves past it, so
				// i advances by 2 per output character.
				plain += Convert.ToChar(salted[i] ^ salted[++i]).ToString();
				i++;
			}
			return plain;
		}

		/// <summary>
		/// XOR is its own inverse, so this one call masks in Encrypt and unmasks in Decrypt; the
		/// hash index wraps after 32 characters.
		/// </summary>
		private static string XorWithKeyHash(string text, string key)
		{
			string keyHash = ClsSecurity.GenerateMD5(key);
			string result = string.Empty;
			int length = text.Length;
			int j = 0;
			int k = 0;
			while (j < length)
			{
				if (k == 32)
				{
					k = 0;
				}
				result += Convert.ToChar(text[j] ^ keyHash[k]).ToString();
				j++;
				k++;
			}
			return result;
		}

		public static bool IsBase64(string base64Str)
		{
			byte[] bytes = null;
			return ClsSecurity.IsBase64(base64Str, out bytes);
		}

		/// <summary>
		/// Null or empty input fails. If the header marker is present, only the second
		/// comma-separated field is checked. A length that is not a multiple of 4 fails without
		/// decoding; otherwise bytes receives the decoded data on success.
		/// </summary>
		private static bool IsBase64(string base64Str, out byte[] bytes)
		{
			bool ok = false;
			bytes = null;
			bool isEmpty = string.IsNullOrEmpty(base64Str);
			if (isEmpty)
			{
				return false;
			}
			bool hasHeader = base64Str.Contains(StringTable.StringLookup.GetText2(13678));
			if (hasHeader)
			{
				base64Str = base64Str.Split(new char[]
				{
					','
				})[1];
			}
			if (base64Str.Length % 4 != 0)
			{
				ok = false;
			}
			else
			{
				try
				{
					bytes = Convert.FromBase64String(base64Str);
					ok = true;
				}
				catch (FormatException)
				{
					ok = false;
				}
			}
			return ok;
		}

		/// <summary>
		/// Hashes the Encoding.Default bytes of txt and appends each hash byte using a looked-up
		/// format string; null input and any failure both give an empty string.
		/// </summary>
		public static string GenerateMD5(string txt)
		{
			string result;
			if (txt == null)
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

		/// <summary>
		/// Hashes from the stream's current position to its end, with no null or failure handling,
		/// unlike the string overload.
		/// </summary>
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

		/// <summary>
		/// Tests pinyin against marker strings in a fixed order and returns on the first match. The
		/// first marker reads an optional value after '=' in the first '|' field, defaulting to a
		/// looked-up string, and appends it to pinyinTexts[0]. Later markers return pinyinTexts[1]
		/// or [2], the last returns the input unchanged, and no match gives null.
		/// </summary>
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

		/// <summary>
		/// Read at indexes 0 to 2 by PinYinToChinese.
		/// </summary>
		private static string[] pinyinTexts;
	}
}
