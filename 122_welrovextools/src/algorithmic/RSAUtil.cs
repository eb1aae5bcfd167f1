/*
 * Wraps the Java security API for RSA. Digit strings become key objects, and the keys drive Cipher
 * instances that encrypt or decrypt in either key direction; a private key can also sign data. Two
 * algorithm names are set in the static constructor, and every key, cipher and signature method
 * reads them. Byte results travel as Base64 through encryptBASE64 and decryptBASE64, which only
 * encode and decode and use no key. main runs a fixed round trip through every method and prints
 * each stage.
 */
using System;

namespace welrovex.tools.algorithmic
{
	using StringUtil = welrovex.tools.util.StringUtil;

	using IKVM.Runtime;

	public class RSAUtil : global::java.lang.Object
	{
		/// <summary>
		/// Key algorithm name passed to KeyFactory and KeyPairGenerator; it is assigned only in the
		/// static constructor, so it is set before any static method can read it.
		/// </summary>
		private static string RSA_KEY_TYPE;

		/// <summary>
		/// Read by sign on every call; it is public and writable, so assigning it changes all later
		/// signatures, and a name the provider does not know makes Signature.getInstance throw.
		/// </summary>
		public static string SIGNATURE_ALGORITHM;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RSAUtil() : base()
		{
		}

		/// <summary>
		/// Encodes bytes as Base64 text. encodeBuffer splits its output into lines, so replaceAll
		/// strips every CR and LF and returns one unbroken line, the form that sign returns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string encryptBASE64(byte[] key)
		{
			sun.misc.BASE64Encoder encoder = new sun.misc.BASE64Encoder();
			string encoded = encoder.encodeBuffer(key);
			return global::java.lang.String.instancehelper_replaceAll(encoded, "\r|\n", "");
		}

		/// <summary>
		/// Reverses encryptBASE64, turning Base64 text back into the original bytes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] decryptBASE64(string key)
		{
			sun.misc.BASE64Decoder decoder = new sun.misc.BASE64Decoder();
			byte[] result = decoder.decodeBuffer(key);
			return result;
		}

		/// <summary>
		/// Builds a public key from a modulus and an exponent written as digit strings in the given
		/// radix; with radix 16 the exponent "10001" parses to 65537. A digit that is not valid for
		/// the radix makes the BigInteger constructor throw NumberFormatException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::java.security.interfaces.RSAPublicKey loadPublicKey(string modulus, string exponent, int radix)
		{
			global::java.math.BigInteger modulusValue = new global::java.math.BigInteger(modulus, radix);
			global::java.math.BigInteger exponentValue = new global::java.math.BigInteger(exponent, radix);
			global::java.security.spec.RSAPublicKeySpec keySpec = new global::java.security.spec.RSAPublicKeySpec(modulusValue, exponentValue);
			global::java.security.KeyFactory keyFactory = global::java.security.KeyFactory.getInstance(RSA_KEY_TYPE);
			return (global::java.security.interfaces.RSAPublicKey)(object)keyFactory.generatePublic((global::java.security.spec.KeySpec)keySpec);
		}

		/// <summary>
		/// Builds a private key from only the modulus and the private exponent, with no CRT parts;
		/// it pairs with a public key only when both use the same modulus.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::java.security.interfaces.RSAPrivateKey loadPrivateKey(string modulus, string exponent, int radix)
		{
			global::java.math.BigInteger modulusValue = new global::java.math.BigInteger(modulus, radix);
			global::java.math.BigInteger exponentValue = new global::java.math.BigInteger(exponent, radix);
			global::java.security.spec.RSAPrivateKeySpec keySpec = new global::java.security.spec.RSAPrivateKeySpec(modulusValue, exponentValue);
			global::java.security.KeyFactory keyFactory = global::java.security.KeyFactory.getInstance(RSA_KEY_TYPE);
			return (global::java.security.interfaces.RSAPrivateKey)(object)keyFactory.generatePrivate((global::java.security.spec.KeySpec)keySpec);
		}

		/// <summary>
		/// Encrypts with the public key. A null or empty algor, mode or padding falls back, each on
		/// its own, to RSA, ECB or PKCS1Padding, so (null, "", "OAEPPadding") gives
		/// "RSA/ECB/OAEPPadding". Each call makes a new Cipher, so calls share no cipher state.
		/// doFinal takes the whole input at once: with PKCS1Padding a 1024-bit key accepts at most
		/// 128 - 11 = 117 bytes, and longer input throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] publicKeyEncrypt(string algor, string mode, string padding, global::java.security.interfaces.RSAPublicKey rsaPublicKey, byte[] plainText)
		{
			if (algor == null || global::java.lang.String.instancehelper_equals(algor, ""))
			{
				algor = "RSA";
			}
			if (mode == null || global::java.lang.String.instancehelper_equals(mode, ""))
			{
				mode = "ECB";
			}
			if (padding == null || global::java.lang.String.instancehelper_equals(padding, ""))
			{
				padding = "PKCS1Padding";
			}
			string transformation = algor + "/" + mode + "/" + padding;
			global::javax.crypto.Cipher cipher = global::javax.crypto.Cipher.getInstance(transformation);
			cipher.init(global::javax.crypto.Cipher.ENCRYPT_MODE, (global::java.security.Key)rsaPublicKey);
			byte[] cipherBytes = cipher.doFinal(plainText);
			return cipherBytes;
		}

		/// <summary>
		/// Reverses publicKeyEncrypt using the matching private key; the same defaults apply, and
		/// the key pair and padding must match the ones used to encrypt.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] privateKeyDecrypt(string algor, string mode, string padding, global::java.security.interfaces.RSAPrivateKey rsaPrivateKey, byte[] cipherText)
		{
			if (algor == null || global::java.lang.String.instancehelper_equals(algor, ""))
			{
				algor = "RSA";
			}
			if (mode == null || global::java.lang.String.instancehelper_equals(mode, ""))
			{
				mode = "ECB";
			}
			if (padding == null || global::java.lang.String.instancehelper_equals(padding, ""))
			{
				padding = "PKCS1Padding";
			}
			string transformation = algor + "/" + mode + "/" + padding;
			global::javax.crypto.Cipher cipher = global::javax.crypto.Cipher.getInstance(transformation);
			cipher.init(global::javax.crypto.Cipher.DECRYPT_MODE, (global::java.security.Key)rsaPrivateKey);
			byte[] plainBytes = cipher.doFinal(cipherText);
			return plainBytes;
		}

		/// <summary>
		/// Encrypts with the private key while Cipher stays in ENCRYPT_MODE; publicKeyDecrypt reads
		/// the output back. It uses the same defaults and the same input length limit as
		/// publicKeyEncrypt.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] privateKeyEncrypt(string algor, string mode, string padding, global::java.security.interfaces.RSAPrivateKey rsaPrivateKey, byte[] cipherText)
		{
			if (algor == null || global::java.lang.String.instancehelper_equals(algor, ""))
			{
				algor = "RSA";
			}
			if (mode == null || global::java.lang.String.instancehelper_equals(mode, ""))
			{
				mode = "ECB";
			}
			if (padding == null || global::java.lang.String.instancehelper_equals(padding, ""))
			{
				padding = "PKCS1Padding";
			}
			string transformation = algor + "/" + mode + "/" + padding;
			global::javax.crypto.Cipher cipher = global::javax.crypto.Cipher.getInstance(transformation);
			cipher.init(global::javax.crypto.Cipher.ENCRYPT_MODE, (global::java.security.Key)rsaPrivateKey);
			byte[] cipherBytes = cipher.doFinal(cipherText);
			return cipherBytes;
		}

		/// <summary>
		/// Reverses privateKeyEncrypt: DECRYPT_MODE with the public key recovers data that was
		/// encrypted with the matching private key.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] publicKeyDecrypt(string algor, string mode, string padding, global::java.security.interfaces.RSAPublicKey rsaPublicKey, byte[] cipherText)
		{
			if (algor == null || global::java.lang.String.instancehelper_equals(algor, ""))
			{
				algor = "RSA";
			}
			if (mode == null || global::java.lang.String.instancehelper_equals(mode, ""))
			{
				mode = "ECB";
			}
			if (padding == null || global::java.lang.String.instancehelper_equals(padding, ""))
			{
				padding = "PKCS1Padding";
			}
			string transformation = algor + "/" + mode + "/" + padding;
			global::javax.crypto.Cipher cipher = global::javax.crypto.Cipher.getInstance(transformation);
			cipher.init(global::javax.crypto.Cipher.DECRYPT_MODE, (global::java.security.Key)rsaPublicKey);
			byte[] plainBytes = cipher.doFinal(cipherText);
			return plainBytes;
		}

		/// <summary>
		/// Signs with the private key under SIGNATURE_ALGORITHM and returns single-line Base64
		/// through encryptBASE64. SHA1WithRSA hashes the data first, so the key size does not limit
		/// the input length.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string sign(byte[] data, global::java.security.interfaces.RSAPrivateKey rsaPrivateKey)
		{
			global::java.security.Signature signature = global::java.security.Signature.getInstance(SIGNATURE_ALGORITHM);
			signature.initSign((global::java.security.PrivateKey)rsaPrivateKey);
			signature.update(data);
			byte[] signed = signature.sign();
			return encryptBASE64(signed);
		}

		/// <summary>
		/// Runs once, before any static member is used, and gives both algorithm names their
		/// values.
		/// </summary>
		static RSAUtil()
		{
			RSA_KEY_TYPE = "RSA";
			SIGNATURE_ALGORITHM = "SHA1WithRSA";
		}

		/// <summary>
		/// Creates a new random key pair on each call; initLen is the modulus size in bits, and a
		/// size the provider rejects makes initialize throw.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::java.security.KeyPair generateKey(int initLen)
		{
			global::java.security.KeyPairGenerator keyPairGenerator = global::java.security.KeyPairGenerator.getInstance(RSA_KEY_TYPE);
			keyPairGenerator.initialize(initLen);
			global::java.security.KeyPair keyPair = keyPairGenerator.generateKeyPair();
			return keyPair;
		}

		/// <summary>
		/// Demonstration run: converts the hard-coded key parts between hex and Base64, encrypts
		/// and decrypts in both key directions, signs fixed data and prints every stage.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void main(string[] arg)
		{
			string publicExponent = "10001";
			string modulus = "CF958C3C946B331B624C915D3D417234834FFA8082A9C5C7F17FA106FAC65B544C24C19A9801D59DCA191D5996BFC5122ED1923A3E7BD68BE5FA2BF69F472359";
			string privateExponent = "PRIVATE_EXPONENT_HEX_PLACEHOLDER";
			// Each hex string is turned into bytes first, so the printed Base64 encodes the raw
			// key bytes, not the hex text.
			global::java.lang.System.@out.println("modulus:" + encryptBASE64(StringUtil.hexStringToBytes(modulus)));
			global::java.lang.System.@out.println("exponentPri:" + encryptBASE64(StringUtil.hexStringToBytes(privateExponent)));
			string modulusBase64 = "ue9DR5udoQbDE9cV7Ct4tGyLiXcSufUczY2vPDp13tQ4Fe/ZDKx+6uTvdkOeXNBnsLNThsHETSYARLOnRpJJ7g==";
			global::java.lang.System.@out.println("modulus:" + StringUtil.bytesToHexString(decryptBASE64(modulusBase64)));
			int radix = 16;
			try
			{
				global::java.security.interfaces.RSAPublicKey rsaPublicKey = loadPublicKey(modulus, publicExponent, radix);
				global::java.security.interfaces.RSAPrivateKey rsaPrivateKey = loadPrivateKey(modulus, privateExponent, radix);
				// Twenty hex digits become 10 bytes, well under the PKCS1 input limit.
				byte[] data = StringUtil.hexStringToBytes("12345678909876543210");
				global::java.lang.System.@out.println("原始数据:" + global::java.lang.String.instancehelper_toUpperCase(StringUtil.bytesToHexString(data)));
				byte[] encrypted = publicKeyEncrypt("RSA", "ECB", "PKCS1Padding", rsaPublicKey, data);
				global::java.lang.System.@out.println("公钥加密后密文:" + global::java.lang.String.instancehelper_toUpperCase(StringUtil.bytesToHexString(encrypted)));
				// Decrypting the new ciphertext with the private key returns the 10 input bytes
				// only when both keys share the modulus.
				data = privateKeyDecrypt("RSA", "ECB", "PKCS1Padding", rsaPrivateKey, encrypted);
				global::java.lang.System.@out.println("私钥解密后明文:" + StringUtil.bytesToHexString(data));
				string sampleCipherHex = "CDE15AE91E754CEB52F877600C991D10F43AC77EEBB48A9B6B0ACA6B2A8A268DBA237BAC79C096F04218E45DAAC38302B5DD5834F7EF50A8F8F8F7BD2B0B15AA";
				// This ciphertext was not made in this run; it decrypts only if it was encrypted
				// with this pair's public key, and otherwise the exception goes to the catch
				// block.
				data = privateKeyDecrypt("RSA", "ECB", "PKCS1Padding", rsaPrivateKey, StringUtil.hexStringToBytes(sampleCipherHex));
				global::java.lang.System.@out.println("私钥解密后明文1111111111111:" + StringUtil.bytesToHexString(data));
				// The ciphertext is Base64-encoded and then decoded before decrypting, which
				// checks that the encoding round trip keeps the bytes unchanged.
				string encryptedBase64 = encryptBASE64(encrypted);
				global::java.lang.System.@out.println("公钥加密后密文Base64:" + encryptedBase64);
				byte[] decoded = decryptBASE64(encryptedBase64);
				data = privateKeyDecrypt("RSA", "ECB", "PKCS1Padding", rsaPrivateKey, decoded);
				global::java.lang.System.@out.println("64之后私钥解密后明文:" + StringUtil.bytesToHexString(data));
				global::java.lang.System.@out.println("原始数据:" + StringUtil.bytesToHexString(data));
				// Reverse direction: private-key encryption, read back by publicKeyDecrypt below.
				encrypted = privateKeyEncrypt("RSA", "ECB", "PKCS1Padding", rsaPrivateKey, data);
				encryptedBase64 = encryptBASE64(encrypted);
				global::java.lang.System.@out.println("私钥加密后密文Base64:" + encryptedBase64);
				global::java.lang.System.@out.println("私钥加密后密文:" + StringUtil.bytesToHexString(encrypted));
				data = publicKeyDecrypt("RSA", "ECB", "PKCS1Padding", rsaPublicKey, encrypted);
				global::java.lang.System.@out.println("公钥解密后明文:" + StringUtil.bytesToHexString(data));
				global::java.lang.System.@out.println("==========================================");
				global::java.lang.System.@out.println(sign(StringUtil.hexStringToBytes("1111111111111111111111111111113333333333333333333333333333"), rsaPrivateKey));
				string sampleBase64 = "ue9DR5udoQbDE9cV7Ct4tGyLiXcSufUczY2vPDp13tQ4Fe/ZDKx+6uTvdkOeXNBnsLNThsHETSYARLOnRpJJ7g==";
				string sampleHex = StringUtil.bytesToHexString(decryptBASE64(sampleBase64));
				global::java.lang.System.@out.println("yyy22:" + sampleHex);
				byte[] decrypted = publicKeyDecrypt("RSA", "ECB", "PKCS1Padding", rsaPublicKey, StringUtil.hexStringToBytes(sampleHex));
				global::java.lang.System.@out.println("公钥解密后明文:" + StringUtil.bytesToHexString(decrypted));
			}
			catch (global::System.Exception ex)
			{
				// A .NET exception is mapped to a java.lang.Exception and its stack trace is
				// printed; if it cannot be mapped, the original exception is rethrown unchanged.
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				mapped.printStackTrace();
			}
		}
	}
}
