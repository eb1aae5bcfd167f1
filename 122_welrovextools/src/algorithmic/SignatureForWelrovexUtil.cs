/*
 * Signs and verifies a flat JSON object so that field order does not matter. The JSON is parsed
 * into a map, the entries are sorted by key, and each key and value is appended with no separator
 * into one string. That string is encoded in the given charset and then signed or verified with
 * RSA. signature and signVerified build the string the same way, so verification succeeds only
 * when the data, charset and algorithm match the ones used to sign. main signs and verifies a
 * sample request and prints how long each step took.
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
	public class SignatureForWelrovexUtil : global::java.lang.Object
	{
		/// <summary>
		/// Algorithm both methods fall back to when signAlgor is null or empty.
		/// </summary>
		private const string SIGNATURE_ALGORITHM = "SHA1WithRSA";

		/// <summary>
		/// Returns raw signature bytes, not Base64 as RSAUtil.sign does. Keys are ordered by
		/// String.compareTo, so uppercase sorts before lowercase: {"b":"2","A":"1"} yields "A1b2".
		/// An empty value adds only its key, and an empty object signs zero bytes.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159, 165, 102, 98, 101, 5, 171, 130, 108, 97,
			37, 229, 72, 102, 152, 31, 20, 233, 70, 105,
			112, 135, 104, 104, 105, 105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		public static byte[] signature(string data, string charset, RSAPrivateKey privateKey, string signAlgor)
		{
			Gson gson = new Gson();
			Map map = (Map)gson.fromJson(data, new SignMapTypeToken().getType());
			ArrayList arrayList = new ArrayList(map.entrySet());
			Collections.sort(arrayList, new SignKeyComparer());
			string signContent = "";
			Iterator enumerator = ((global::java.util.List)arrayList).iterator();
			while (enumerator.hasNext())
			{
				Map.Entry entry = (Map.Entry)enumerator.next();
				// Key and value are both cast to string, so a map value that is not a string
				// throws InvalidCastException.
				signContent = new StringBuilder().append(signContent).append((string)entry.getKey()).append((string)entry.getValue()).toString();
			}
			// An unknown charset name makes getBytes throw. The verifier must use the same
			// charset, because other encodings produce different bytes for non-ASCII values.
			byte[] bytes = global::java.lang.String.instancehelper_getBytes(signContent, charset);
			if (signAlgor == null || signAlgor.Equals(""))
			{
				signAlgor = SIGNATURE_ALGORITHM;
			}
			global::java.security.Signature signature = Signature.getInstance(signAlgor);
			signature.initSign(privateKey);
			signature.update(bytes);
			return signature.sign();
		}

		/// <summary>
		/// Rebuilds the signed string exactly as signature does and checks signData against it with
		/// the public key. A change to any key, value, charset or algorithm gives false, while
		/// signature bytes in the wrong form may throw instead.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			9, 102, 98, 101, 5, 171, 130, 108, 97,
			37, 229, 72, 102, 152, 31, 20, 233, 72, 105,
			114, 135, 105, 104, 105, 106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		public static bool signVerified(string data, string charset, byte[] signData, RSAPublicKey publicKey, string signAlgor)
		{
			Gson gson = new Gson();
			Map map = (Map)gson.fromJson(data, new VerifyMapTypeToken().getType());
			ArrayList arrayList = new ArrayList(map.entrySet());
			Collections.sort(arrayList, new VerifyKeyComparer());
			string signContent = "";
			Iterator enumerator = ((global::java.util.List)arrayList).iterator();
			while (enumerator.hasNext())
			{
				Map.Entry entry = (Map.Entry)enumerator.next();
				signContent = new StringBuilder().append(signContent).append((string)entry.getKey()).append((string)entry.getValue()).toString();
			}
			byte[] bytes = global::java.lang.String.instancehelper_getBytes(signContent, charset);
			if (signAlgor == null || signAlgor.Equals(""))
			{
				signAlgor = SIGNATURE_ALGORITHM;
			}
			global::java.security.Signature signature = Signature.getInstance(signAlgor);
			signature.initVerify(publicKey);
			signature.update(bytes);
			return signature.verify(signData);
		}

		[LineNumberTable(18)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SignatureForWelrovexUtil()
		{
		}

		[LineNumberTable(new byte[]
		{
			46, 37, 161, 37, 225, 77, 110, 106, 112, 144,
			135, 230, 69, 103, 103, 103, 135, 210, 111, 114, 111, 114,
			114, 114, 114, 111, 114, 114, 114, 120, 118, 114, 114, 114,
			114, 111, 114, 114, 114, 127, 9, 114, 114, 159, 8,
			139, 116, 101, 106, 103, 37, 101, 10, 202, 103, 159, 9,
			105, 38, 135, 159, 11, 103, 127, 34, 100, 167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void main(string[] arg)
		{
			string mod = "CF958C3C946B331B624C915D3D417234834FFA8082A9C5C7F17FA106FAC65B544C24C19A9801D59DCA191D5996BFC5122ED1923A3E7BD68BE5FA2BF69F472359";
			string exp = "<RSA_PRIVATE_EXPONENT_HEX>";
			try
			{
				// The public exponent hex 10001 is 65537, and both keys share the same modulus.
				RSAPublicKey pk = RSAUtil.loadPublicKey(mod, "10001", 16);
				RSAPrivateKey privk = RSAUtil.loadPrivateKey(mod, exp, 16);
				Console.WriteLine(pk);
				Console.WriteLine(privk);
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
				// The array is stored as its JSON text because the signing code casts every value
				// to string.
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
				// Signing and verifying get the same JSON string, so both build the same content.
				string mapJson = gson.toJson(hashMap);
				// An empty algorithm makes signature fall back to SHA1WithRSA.
				byte[] bytes = SignatureForWelrovexUtil.signature(mapJson, "UTF-8", privk, "");
				Console.WriteLine(new StringBuilder().append("签名数据=[").append(global::java.lang.String.instancehelper_toUpperCase(StringUtil.bytesToHexString(bytes))).append("]").toString());
				long signedMillis = global::java.lang.System.currentTimeMillis();
				Console.WriteLine(new StringBuilder().append(signedMillis - startMillis).append("ms").toString());
				bool verified = SignatureForWelrovexUtil.signVerified(mapJson, "UTF-8", bytes, pk, "");
				Console.WriteLine(new StringBuilder().append("验签结果=[").append(verified).append("]").toString());
				long verifiedMillis = global::java.lang.System.currentTimeMillis();
				Console.WriteLine(new StringBuilder().append(verifiedMillis - signedMillis).append("ms").toString());
			}
			catch (global::System.Exception ex)
			{
				// An exception that cannot be mapped is rethrown; any other prints its stack trace
				// and ends the run.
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
