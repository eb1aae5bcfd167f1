/*
 * Computes a Base64 HMAC-MD5 over UTF-8 data and key, with or without URL encoding.
 * GetHmacMd5Bytes builds the MAC by hand from two MD5 passes, and EncodeMac runs the plain
 * encoding through DealForUrl.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using tordenia.Util;
using sun.misc;

namespace tordenia.UmsService.UmsParking
{
	public class SecurityUtil
	{
		public static string EncodeMac(string data, String key)
		{
			string s = EncodeMacNoUrlConvert(data, key);
			s = DealForUrl(s);
			return s;
		}

		public static string EncodeMacNoUrlConvert(string data, String key)
		{
			// An empty string is accepted; only null throws.
			if (data == null || key == null)
			{
				throw new Exception("reqxml == null || key == null");
			}
			// The 16-byte MAC Base64-encodes to 24 characters ending in two '=' padding
			// characters.
			byte[] hmacMd5Bytes = GetHmacMd5Bytes(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(data));
			string result = new BASE64Encoder().encode(hmacMd5Bytes);
			return result;
		}

		private static Byte[] Md5(byte[] str)
		{
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			return md5.ComputeHash(str);
		}


		private static byte[] GetHmacMd5Bytes(byte[] key, byte[] data)
		{
			int blockSize = 64;
			byte[] b1 = new byte[blockSize];
			byte[] b2 = new byte[blockSize];
			int i;
			for (i = 0; i < 64; i++)
			{
				b1[i] = 0x36;
				b2[i] = 0x5c;
			}

			byte[] tempKey = key;

			byte[] newKey = new byte[blockSize];

			// Keys longer than the 64-byte block are first hashed to 16 bytes; shorter keys are
			// padded with zeros up to 64.
			if (key.Length > blockSize)
			{
				tempKey = Md5(key);
			}
			for (i = 0; i < tempKey.Length; i++)
			{
				newKey[i] = tempKey[i];
			}
			if (tempKey.Length < blockSize)
			{
				i = tempKey.Length;
				for (; i < newKey.Length; i++)
					newKey[i] = 0;
			}

			byte[] k_ipad = new byte[blockSize];

			// Inner pass: MD5 over the key XORed with the inner pad bytes followed by the data.
			// The outer pass below hashes the key XORed with the outer pad bytes followed by this
			// 16-byte inner hash.
			for (i = 0; i < blockSize; i++)
			{
				k_ipad[i] = (byte)(newKey[i] ^ b1[i]);
			}
			//append "data" to k_ipad
			byte[] temp = new byte[k_ipad.Length + data.Length];
			for (i = 0; i < k_ipad.Length; i++)
			{
				temp[i] = k_ipad[i];
			}
			for (i = 0; i < data.Length; i++)
			{
				temp[i + newKey.Length] = data[i];
			}

			//end of data
			//did md5
			byte[] tempPreMD5 = Md5(temp);

			byte[] k_opad = new byte[blockSize];

			for (i = 0; i < blockSize; i++)
			{
				k_opad[i] = (byte)(newKey[i] ^ b2[i]);
			}

			//append "tempPreMD5"
			byte[] temp2 = new byte[k_opad.Length + tempPreMD5.Length];
			for (i = 0; i < k_opad.Length; i++)
			{
				temp2[i] = k_opad[i];
			}
			for (i = 0; i < tempPreMD5.Length; i++)
			{
				temp2[i + newKey.Length] = tempPreMD5[i];
			}
			/*
			 * did md5
			 */
			byte[] result = Md5(temp2);


			return result;

		}


		private static string DealForUrl(string reqhash)
		{
			string sReqhash = HttpHelper.UrlEncode(reqhash);
			// Uppercases lowercase escapes of '=', matching the padding at the end of the Base64
			// text.
			return sReqhash.Replace("%3d", "%3D");
		}

	}
}
