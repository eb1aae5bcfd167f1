/*
 * Signs a string with an RSA private key and checks such a signature with the matching public key,
 * both through java.security.Signature. The string becomes bytes in the given charset, and the
 * algorithm falls back to SHA1WithRSA when none is named. A fresh Signature object is created on
 * every call, so calls share no state. main runs the round trip: it builds both keys, serialises a
 * map to JSON with Gson, signs it, prints the signature, verifies it and prints timings.
 */
using System;
using System.Runtime.CompilerServices;
using com.google.gson;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.security;
using java.security.interfaces;
using java.util;
using welrovex.tools.util;

namespace welrovex.tools.algorithmic
{
	public class SignatureUtil : global::java.lang.Object
	{
		/// <summary>
		/// Used by both methods when the caller passes null or an empty name; the signer and the
		/// verifier must end up with the same algorithm, or verification returns false.
		/// </summary>
		private const string SIGNATURE_ALGORITHM = "SHA1WithRSA";

		[LineNumberTable(new byte[]
		{
			159, 160, 104, 112, 135, 103, 103, 103, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		public static byte[] signature(string data, string charset, RSAPrivateKey privateKey, string signAlgor)
		{
			// An unknown charset makes getBytes throw before any signing starts; the verifier must
			// use the same charset, because different bytes give a different signature.
			byte[] bytes = global::java.lang.String.instancehelper_getBytes(data, charset);
			if (signAlgor == null || signAlgor.Equals(""))
			{
				signAlgor = SIGNATURE_ALGORITHM;
			}
			global::java.security.Signature signature = Signature.getInstance(signAlgor);
			// initSign must come before update and sign, which returns the raw signature bytes.
			signature.initSign(privateKey);
			signature.update(bytes);
			return signature.sign();
		}

		[LineNumberTable(new byte[]
		{
			159, 172, 104, 114, 135, 104, 103, 103, 104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		public static bool signVerified(string data, string charset, byte[] signData, RSAPublicKey publicKey, string signAlgor)
		{
			// Gets the bytes exactly as signature does, so the same data and charset on both sides
			// give identical input.
			byte[] bytes = global::java.lang.String.instancehelper_getBytes(data, charset);
			if (signAlgor == null || signAlgor.Equals(""))
			{
				signAlgor = SIGNATURE_ALGORITHM;
			}
			global::java.security.Signature signature = Signature.getInstance(signAlgor);
			signature.initVerify(publicKey);
			signature.update(bytes);
			// A change in data, charset, algorithm or key makes verify return false; a malformed
			// signature can throw SignatureException instead.
			return signature.verify(signData);
		}

		[LineNumberTable(14)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SignatureUtil()
		{
		}

		[LineNumberTable(new byte[]
		{
			159, 189, 102, 230, 70, 110, 106, 112, 144, 135,
			230, 69, 103, 103, 103, 135, 146, 111, 114, 111, 114, 114,
			114, 114, 111, 114, 114, 114, 120, 118, 114, 114, 114, 114,
			111, 114, 114, 114, 127, 9, 114, 114, 159, 8, 139, 116,
			159, 21, 103, 159, 9, 118, 159, 11, 103, 127, 34, 100,
			167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void main(string[] arg)
		{
			string mod = "9F6146AC11BB056C0AD2CBA1409F2EECFC62C189D00FD12F34D4D5746DD863208A67D0FDCF754469727A53B71ACA069C315EE60F55BF42233CEB2911336356E12C9FFD2F87E774E97339C2C379CBA4D1466653EDF0F75AE72604E787B9C07D8CB28A5467FDEE0B4BD13FBA44516BC8521BB3AE369C3C46AC8AE5655EB1B71C23";
			string exp = "<RSA_PRIVATE_EXPONENT_HEX>";
			try
			{
				// Both keys share one hex modulus read in radix 16; the public exponent "10001" in
				// hex is 65537.
				RSAPublicKey pk = RSAUtil.loadPublicKey(mod, "10001", 16);
				RSAPrivateKey privk = RSAUtil.loadPrivateKey(mod, exp, 16);
				Console.WriteLine(pk);
				Console.WriteLine(privk);
				// Timing starts after the keys are loaded, so the first interval covers building
				// the map, the JSON serialisation and the signing.
				long startMillis = global::java.lang.System.currentTimeMillis();
				Gson gson = new Gson();
				HashMap hashMap = new HashMap();
				string requestTime = "2017-04-12 12:12:12";
				string serialNo = "201704121212000001";
				hashMap.put("CSID", "10000001");
				hashMap.put("CSPTLS", serialNo);
				hashMap.put("JYLX", "caroutupload");
				hashMap.put("QQSJ", requestTime);
				hashMap.put("TCCID", "123456");
				hashMap.put("TCCMC", "车场123456");
				hashMap.put("JCKBH", "0001");
				hashMap.put("JCKMC", "1号口");
				hashMap.put("TGSJ", requestTime);
				hashMap.put("CPHM", "粤B514HH");
				hashMap.put("CPLX", "0");
				hashMap.put("GKJIP", "");
				string[] pictureIds = new string[]
				{
					"111_222_333_444.jpg",
					""
				};
				// The array is stored as a JSON string, so inside the outer JSON it appears as an
				// escaped string, not as a nested array.
				hashMap.put("TPIDS", gson.toJson(pictureIds));
				hashMap.put("CB", "本田");
				hashMap.put("SFWC", "1");
				hashMap.put("BCBZ", "1");
				hashMap.put("ZCCLS", "189");
				hashMap.put("RCSJ", requestTime);
				hashMap.put("TCSC", "600000");
				hashMap.put("SYDK", "Y");
				hashMap.put("DKJE", "1");
				hashMap.put("DKCSLS", new StringBuilder().append(requestTime).append("0000").toString());
				hashMap.put("ZHIFUBAO", "11100kdlkjs");
				hashMap.put("ZXD", "");
				Console.WriteLine(new StringBuilder().append("gson.toJson(map):").append(gson.toJson(hashMap)).toString());
				// This exact string is both signed and verified; any change in key order or
				// whitespace would change the bytes and make verification fail.
				string mapJson = gson.toJson(hashMap);
				// An empty algorithm name selects the SHA1WithRSA default.
				byte[] bytes = SignatureUtil.signature(mapJson, "UTF-8", privk, "");
				Console.WriteLine(new StringBuilder().append("签名数据=[").append(global::java.lang.String.instancehelper_toUpperCase(StringUtil.bytesToHexString(bytes))).append("]").toString());
				long signedMillis = global::java.lang.System.currentTimeMillis();
				Console.WriteLine(new StringBuilder().append(signedMillis - startMillis).append("ms").toString());
				bool verified = SignatureUtil.signVerified(mapJson, "UTF-8", bytes, pk, "");
				Console.WriteLine(new StringBuilder().append("验签结果=[").append(verified).append("]").toString());
				long verifiedMillis = global::java.lang.System.currentTimeMillis();
				Console.WriteLine(new StringBuilder().append(verifiedMillis - signedMillis).append("ms").toString());
			}
			catch (global::System.Exception ex)
			{
				// A mappable exception only has its stack trace printed, and main returns
				// normally; if mapping yields null, the original exception is rethrown.
				global::java.lang.Exception mappedEx = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mappedEx == null)
				{
					throw;
				}
				mappedEx.printStackTrace();
			}
		}
	}
}
