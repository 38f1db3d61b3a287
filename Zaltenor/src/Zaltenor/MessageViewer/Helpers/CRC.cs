/*
 * Computes an MD5 hash of a byte buffer as lower-case hex, recomputed each time Source is set.
 * Static helpers cover UTF-8 text conversion, Base64, and SHA-256 or MD5 of strings, byte arrays
 * and whole files. The string helpers return Base64 text, the file and byte-array helpers return
 * raw hash bytes, and Hash and GetNowTimeHashString return hex.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Zaltenor.Toys
{
	public class CRC
	{
#region Private Variables
		private string _hash = null;
		private byte[] _source = null;
		/// <summary>
		/// One MD5 instance per CRC object is reused for every Source assignment.
		/// </summary>
		private MD5 md5 = MD5.Create();
#endregion Private Variables
		public CRC() { }

#region Public Properties
		public byte[] Source
		{
			get { return _source; }
			set
			{
				// Setting null keeps the previously computed Hash, because the calculation is
				// skipped for null.
				_source = value;
				_Calculate();
			}
		}
		public string Hash
		{
			get { return _hash; }
		}

		public static CRC CreateFromFile(string path)
		{
			CRC result = new CRC();
			using (FileStream file = File.OpenRead(path))
			{
				// The whole file is read into memory in one call, with its length cast to int.
				byte[] data = new byte[file.Length];
				file.Read(data, 0, (int)file.Length);
				result.Source = data;
			}
			return result;
		}
#endregion Public Properties

		public static string ArrayToString(byte[] array)
		{
			string result = String.Empty;
			foreach (byte data in array)
			{
				// Each byte becomes two lower-case hex digits, e.g. 10 gives "0a" and 255 gives
				// "ff", so an MD5 hash becomes 32 characters.
				result += data.ToString("x2");
			}
			return result;
		}

#region Private Methods
		private void _Calculate()
		{
			if (_source != null)
			{
				_hash = ArrayToString(md5.ComputeHash(_source));
			}
		}

#endregion Private Methods

		public static class ByteStringConvertor
		{
			public static byte[] ToByteArray(string textdata)
			{
				System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
				return encoding.GetBytes(textdata);
			}

			public static string ToString(byte[] data)
			{
				return ToString(data, data.Length);
			}

			public static string ToString(byte[] data, int dataLength)
			{
				System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
				return encoding.GetString(data, 0, dataLength);
			}

			public static string ToBase64(byte[] data)
			{
				return Convert.ToBase64String(data);
			}

			public static byte[] FromBase64(string base64string)
			{
				return Convert.FromBase64String(base64string);
			}
		}

		public static string GetSHA256Hash(string s)
		{
			byte[] bytes = ByteStringConvertor.ToByteArray(s);
			byte[] sha256 = GetSHA256Hash(bytes);
			return ByteStringConvertor.ToBase64(sha256);
		}

		public static string GetMD5Hash(string s)
		{
			byte[] bytes = ByteStringConvertor.ToByteArray(s);
			byte[] md5 = GetMD5Hash(bytes);
			return ByteStringConvertor.ToBase64(md5);
		}

		public static byte[] GetSHA256Hash(byte[] ByteArray)
		{
			using (SHA256 s256 = SHA256.Create())
			{
				// The returned array is discarded; after the call the Hash property holds the same
				// value, and it is read before the algorithm is disposed.
				s256.ComputeHash(ByteArray);
				return s256.Hash;
			}
		}

		public static byte[] GetMD5Hash(byte[] ByteArray)
		{
			using (MD5 md = MD5.Create())
			{
				md.ComputeHash(ByteArray);
				return md.Hash;
			}
		}

		public static byte[] GetSHA256HashOfFile(string filePath)
		{
			byte[] result = null;
			using (FileStream file = File.OpenRead(filePath))
			{
				byte[] data = new byte[file.Length];
				file.Read(data, 0, (int)file.Length);
				result = GetSHA256Hash(data);
			}
			return result;
		}

		public static byte[] GetMD5HashOfFile(string filePath)
		{
			byte[] result = null;
			using (FileStream file = File.OpenRead(filePath))
			{
				byte[] data = new byte[file.Length];
				file.Read(data, 0, (int)file.Length);
				result = GetMD5Hash(data);
			}
			return result;
		}

		public static string GetNowTimeHashString()
		{
			// DateTime.Now is formatted with the current culture, so calls whose times format to
			// the same text produce the same hash.
			string data = string.Format("It's {0}!", DateTime.Now);
			byte[] bytes = ByteStringConvertor.ToByteArray(data);
			byte[] hash = GetMD5Hash(bytes);

			StringBuilder sb = new StringBuilder();
			foreach (byte b in hash)
			{
				sb.Append(b.ToString("x2"));
			}

			return sb.ToString();
		}
	}
}
