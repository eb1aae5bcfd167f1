/*
 * Wraps Java security calls for RSA encryption and decryption, RSA signatures, MD5 and SHA digests
 * and HMAC, with every key passed around as a Base64 string. Each RSA method decodes its key
 * string with decryptBASE64, rebuilds the key through a KeyFactory for KEY_ALGORITHM and runs a
 * new Cipher or Signature, so calls share no cipher state. Keys made by initKey are held in a map
 * and turned into strings by getPublicKey and getPrivateKey. The string methods turn UTF-8 text
 * into uppercase hex ciphertext with bcd2Str and back with ASCII_To_BCD, and main runs that round
 * trip with the two static key strings.
 */
using System;
using System.Text;

using java.security;

using java.security.interfaces;

using javax.crypto;
using java.util;
using java.security.spec;

using java.io;


/// <summary>
/// Every member is static and holds no state between calls, so the constructor has nothing to set
/// up.
/// </summary>
public class RSACoder : java.lang.Object{

    /// <summary>
    /// Every KeyFactory and KeyPairGenerator here is looked up by this name, and the Cipher methods
    /// take their transformation from the factory's algorithm, which is this same name.
    /// </summary>
    public const String KEY_ALGORITHM = "RSA";
    /// <summary>
    /// sign and verify must use the same algorithm name, or a signature made by one will not check
    /// out in the other.
    /// </summary>
    public const String SIGNATURE_ALGORITHM = "MD5withRSA";  
    /// <summary>
    /// Map key under which initKey stores the public key and from which getPublicKey reads it back.
    /// </summary>
    private const String PUBLIC_KEY = "RSAPublicKey";  
    private const String PRIVATE_KEY = "RSAPrivateKey";
    /// <summary>
    /// Base64 of an X.509-encoded public key, used by main for the encryption half of its round
    /// trip.
    /// </summary>
    private static String publicKey = "MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQCMsVPOXV0Y+3O0muzb1DLkIJjt"+
                "vVL5zAKvu6hJFCD2z2EaeM07WgqyinqPO650vKGRP6S7pFEsvIK86WUDWRP8RgtQfQEwONkmbFJQVWKU9JcoTLKRYwTPXA0i"+
                "b3Sqm4Eo73n4equ2aFgShR+DmIioZTtHjegqMqrPBH/kJhRQyQIDAQAB";  
    /// <summary>
    /// Base64 PKCS#8 private key string that main hands to the string form of decryptByPrivateKey.
    /// </summary>
    private static String privateKey = "YOUR_RSA_PRIVATE_KEY_BASE64";
    public const string KEY_SHA = "SHA";
    public const string KEY_MD5 = "MD5";
    public const string KEY_MAC = "HmacMD5";
    
     public RSACoder()

       {

       }

  public static void main(String[] args)
          
  {
    // The hex string printed by the encryption is passed straight back in, so the decrypted text
    // printed next should equal the input.
    String s1 = encryptByPublicKey("abb点点点", publicKey);
    decryptByPrivateKey(s1, privateKey);
  }
  /// <summary>
  /// Maps one ASCII hex digit to its value: '0'-'9' give 0-9, and 'A'-'F' or 'a'-'f' give 10-15, so
  /// 'c' (99) gives 99-97+10 = 12. Any other byte falls through to b-48.
  /// </summary>
  private static byte asc_to_bcd(byte b)
  {
    if ((b >= 48) && (b <= 57)) {
      return (byte)(b - 48);
    }
    if ((b >= 65) && (b <= 70)) {
      return (byte)(b - 65 + 10);
    }
    if ((b >= 97) && (b <= 102)) {
      return (byte)(b - 97 + 10);
    }
    return (byte)(b - 48);
  }
  
  /// <summary>
  /// Packs two hex characters into each output byte, high nibble first, giving (length+1)/2 bytes.
  /// For "1A3" (length 3): the first byte is 1&lt;&lt;4 plus 10 = 0x1A, then '3' has no partner, so
  /// b is 0 and the second byte is 0x30.
  /// </summary>
  private static byte[] ASCII_To_BCD(byte[] ascii, int length)
  {
    byte[] arrayOfByte = new byte[(length + 1) / 2];
    int i = 0;
    for (int j = 0;; j++)
    {
      if (j >= (length + 1) / 2) {
        return arrayOfByte;
      }
      arrayOfByte[j] = ((byte)asc_to_bcd(ascii[(i++)]));
      byte b;
      if (i >= length) {
        b = 0;
      }
      else {
        b = (byte)asc_to_bcd(ascii[(i++)]);
      }
      arrayOfByte[j] = ((byte)(b + (arrayOfByte[j] << 4)));
    }
  }

  /// <summary>
  /// Inverse of ASCII_To_BCD: writes each byte as two uppercase hex characters, high nibble first,
  /// so 0x1A becomes "1A" and the result is twice the input length.
  /// </summary>
  public static String bcd2Str(byte[] bytes)
  {
    char[] arrayOfChar = new char[bytes.Length * 2];
    for (int i = 0;; i++)
    {
      if (i >= bytes.Length) {
        return new String(arrayOfChar);
      }
      int j = 0xF & (((bytes[i] & 0xF0) >> 4) & 0xF);
      char c1;
      if (j <= 9) {
        c1 = (char)(j + 48);
      }
      else {
        c1 = (char)(j + 65 - 10);
      }
      arrayOfChar[(i * 2)] = c1;
      int k = 0xF & (bytes[i] & 0xF);
      char c2;
      if (k <= 9) {
        c2 = (char)(k + 48);
      }
      else {
        c2 = (char)(k + 65 - 10);
      }
      arrayOfChar[(i * 2 + 1)] = c2;
    }
  }

  /** 
   *   * 用私钥解密   
   *   *   
   *   * @param data   
   *   * @param key   
   *   * @return   
   *   * @throws Exception   
   *    */

  public static byte[] decryptByPrivateKey(byte[] data, String key)

  {

    // The key string must be Base64 of a PKCS#8 encoding, which is the form getPrivateKey
    // produces.
    PKCS8EncodedKeySpec localPKCS8EncodedKeySpec = new PKCS8EncodedKeySpec(decryptBASE64(key));

    KeyFactory localKeyFactory = KeyFactory.getInstance(RSACoder.KEY_ALGORITHM);

    PrivateKey localPrivateKey = localKeyFactory.generatePrivate(localPKCS8EncodedKeySpec);

    Cipher localCipher = Cipher.getInstance(localKeyFactory.getAlgorithm());

    // Mode 2 is Cipher.DECRYPT_MODE; doFinal then throws if the data was not encrypted under the
    // matching public key.
    localCipher.init(2, localPrivateKey);

    return localCipher.doFinal(data);

  }

  /** 
   *   * 公钥解密   
   *   *   
   *   * @param data   
   *   * @param key   
   *   * @return   
   *   * @throws Exception   
   *    */

  public static byte[] decryptByPublicKey(byte[] data, String key)

  {

    // Opens data made by encryptByPrivateKey, using a key string that is Base64 of an X.509
    // encoding, the form getPublicKey produces.
    X509EncodedKeySpec localX509EncodedKeySpec = new X509EncodedKeySpec(decryptBASE64(key));

    KeyFactory localKeyFactory = KeyFactory.getInstance(RSACoder.KEY_ALGORITHM);

    PublicKey localPublicKey = localKeyFactory.generatePublic(localX509EncodedKeySpec);

    Cipher localCipher = Cipher.getInstance(localKeyFactory.getAlgorithm());

    localCipher.init(2, localPublicKey);

    return localCipher.doFinal(data);

  }
  
    public static String encryptByPublicKeyForStr(String data, String key) {
        // The text is encoded as UTF-8 before encryption and the ciphertext is returned as hex, so
        // decryptByPrivateKeyByStr must undo both steps in reverse order.
        return bcd2Str(encryptByPublicKey(java.lang.String.instancehelper_getBytes(data, "UTF-8"), key));
    }
    
    public static String decryptByPrivateKeyByStr(String data, String key) {

        // The hex characters are ASCII, so the default-charset bytes of data are the hex digits
        // themselves, and ASCII_To_BCD packs them back into the raw ciphertext.
        byte[] cc =  decryptByPrivateKey(ASCII_To_BCD(java.lang.String.instancehelper_getBytes(data),java.lang.String.instancehelper_getBytes(data).Length),key);
        return java.lang.String.newhelper(cc,"UTF-8");
    }

  public static String encryptByPublicKey(String inputStr, String pkey)
  {

    String s1 = encryptByPublicKeyForStr(inputStr, pkey);

    // Prints the hex ciphertext to standard output before returning it.
    java.lang.System.@out.println(new java.lang.StringBuilder("encodedData:").append(s1).toString());
    return s1;
  }

  

  /** 
   *BASE64解密  
   * @param key 
   */

  public static byte[] decryptBASE64(String key)
          
  {
    // Every key and signature string in this class passes through here. Strings from encryptBASE64
    // carry line breaks, and these come back in through this decoder.
    return new sun.misc.BASE64Decoder().decodeBuffer(key);
  }



  public static string decryptByPrivateKey(String encodedData, String pkey)

  {

    // Prints the decrypted text with a "decodedData:" prefix and returns the same string.
    String s1 = decryptByPrivateKeyByStr(encodedData, pkey);

    java.lang.StringBuilder sb = new java.lang.StringBuilder();

    sb.append("decodedData:");

    sb.append(s1);

    java.lang.System.@out.println(sb.toString());

    return s1;

  }
  /** 
   *   * 用公钥加密   
   *   *   
   *   * @param data   
   *   * @param key   
   *   * @return   
   *   * @throws Exception   
   *    */

  public static byte[] encryptByPublicKey(byte[] data, String key)
               

  {

    X509EncodedKeySpec localX509EncodedKeySpec = new X509EncodedKeySpec(decryptBASE64(key));

    KeyFactory localKeyFactory = KeyFactory.getInstance(RSACoder.KEY_ALGORITHM);

    PublicKey localPublicKey = localKeyFactory.generatePublic(localX509EncodedKeySpec);

    Cipher localCipher = Cipher.getInstance(localKeyFactory.getAlgorithm());

    // Mode 1 is Cipher.ENCRYPT_MODE; the result is the raw ciphertext bytes, which
    // encryptByPublicKeyForStr then hex-encodes.
    localCipher.init(1, localPublicKey);

    return localCipher.doFinal(data);

  }

  /** 
   *   * 用私钥加密   
   *   *   
   *   * @param data   
   *   * @param key   
   *   * @return   
   *   * @throws Exception   
   *    */

  public static byte[] encryptByPrivateKey(byte[] data, String key)

  {

    PKCS8EncodedKeySpec localPKCS8EncodedKeySpec = new PKCS8EncodedKeySpec(decryptBASE64(key));

    KeyFactory localKeyFactory = KeyFactory.getInstance(RSACoder.KEY_ALGORITHM);

    PrivateKey localPrivateKey = localKeyFactory.generatePrivate(localPKCS8EncodedKeySpec);

    Cipher localCipher = Cipher.getInstance(localKeyFactory.getAlgorithm());

    // Encrypting with the private key means only decryptByPublicKey, given the matching public
    // key, can recover the data.
    localCipher.init(1, localPrivateKey);

    return localCipher.doFinal(data);

  }

    /**
     * MD5加密
     *
     * @param data
     * @return
     * @throws Exception
     */
    public static byte[] encryptMD5(byte[] data)
    {
        // An MD5 digest is always 16 bytes, whatever the length of data.
        MessageDigest md5 = MessageDigest.getInstance(KEY_MD5);
        md5.update(data);

        return md5.digest();

    }
    /**
     * SHA加密
     *
     * @param data
     * @return
     * @throws Exception
     */
    public static byte[] encryptSHA(byte[] data)
    {
        // The Java provider name "SHA" selects SHA-1, so the digest is 20 bytes.
        MessageDigest sha = MessageDigest.getInstance(KEY_SHA);
        sha.update(data);

        return sha.digest();
    }
    /**
     * 初始化HMAC密钥
     *
     * @return
     * @throws Exception
     */
    public static String initMacKey()
    {
        // Makes a new random HmacMD5 key and returns it as Base64, the form encryptHMAC expects as
        // its key argument.
        KeyGenerator keyGenerator = KeyGenerator.getInstance(KEY_MAC);
        SecretKey secretKey = keyGenerator.generateKey();

        return encryptBASE64(secretKey.getEncoded());
    }


  /**
     * HMAC加密
     *
     * @param data
     * @param key
     * @return
     * @throws Exception
     */
    public static byte[] encryptHMAC(byte[] data, String key)
    {
        // The decoded bytes are used directly as the HmacMD5 key, so the same key string always
        // gives the same 16-byte MAC for the same data.
        SecretKey secretKey = new javax.crypto.spec.SecretKeySpec(decryptBASE64(key), KEY_MAC);
        Mac mac = Mac.getInstance(secretKey.getAlgorithm());
        mac.init(secretKey);
        return mac.doFinal(data);

    }

    /// <summary>
    /// Cuts data into chunks of len bytes. The last chunk still gets len bytes but only the
    /// remainder is copied in, so the unused tail is zero. For 10 bytes and len 4: j=2, m=2, n=1,
    /// so there are three chunks, and the third holds two data bytes and two zeros.
    /// </summary>
    public static byte[][] splitArray(byte[] data, int len)
    {
        int i = data.Length;
        int j ;
        if (len == -1) {
            j = -i;
        }
        else {
            j = i / len;
        }
        int k = data.Length;
        int m ;
        if (len == -1) {
            m = 0;
        }
        else {
            m = k % len;
        }

        int n = 0;
        if (m != 0) {
            n = 1;
        }
        byte[][] arrayOfByte = new byte[j+n][];

        for (int i1 = 0;; i1++)
        {
            if (i1 >= j + n)
                return arrayOfByte;

            byte[] arrayOfByte2 = new byte[len];

            if ((i1 == j + n - 1) && (m != 0))
            {
                IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(data, i1 * len, arrayOfByte2, 0, m);
            }
            else
            {
                IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(data, i1 * len, arrayOfByte2, 0, len);
            }
            arrayOfByte[i1] = arrayOfByte2;
        }
    }

    /**
     * 用私钥对信息生成数字签名
     *
     * @param data       加密数据
     * @param privateKey 私钥
     * @return
     * @throws Exception
     */
    public static String sign(byte[] data, String privateKey)
    {
        // Signs with the PKCS#8 private key and returns the signature as Base64, the form verify
        // decodes.
        byte[] arrayOfByte1 = decryptBASE64(privateKey);
        PKCS8EncodedKeySpec localPKCS8EncodedKeySpec = new PKCS8EncodedKeySpec(arrayOfByte1);
        KeyFactory localKeyFactory = KeyFactory.getInstance(KEY_ALGORITHM);
        PrivateKey localPrivateKey = localKeyFactory.generatePrivate(localPKCS8EncodedKeySpec);
        Signature localSignature = Signature.getInstance(SIGNATURE_ALGORITHM);
        localSignature.initSign(localPrivateKey);
        localSignature.update(data);
        return encryptBASE64(localSignature.sign());
    }

    /**
     * 校验数字签名
     *
     * @param data      加密数据
     * @param publicKey 公钥
     * @param sign      数字签名
     * @return 校验成功返回true 失败返回false
     * @throws Exception
     */
    public static bool verify(byte[] data, String publicKey, String sign)
    {
        byte[] arrayOfByte1 = decryptBASE64(publicKey);
        X509EncodedKeySpec localX509EncodedKeySpec = new X509EncodedKeySpec(arrayOfByte1);
        KeyFactory localKeyFactory = KeyFactory.getInstance(RSACoder.KEY_ALGORITHM);
        PublicKey localPublicKey = localKeyFactory.generatePublic(localX509EncodedKeySpec);
        Signature localSignature = Signature.getInstance(SIGNATURE_ALGORITHM);
        localSignature.initVerify(localPublicKey);
        localSignature.update(data);
        // Returns false when the signature does not match the data and key. A signature string
        // that is not valid Base64 or a bad key makes earlier steps throw.
        return localSignature.verify(decryptBASE64(sign));
    }


        //BASE64编码
        public static String encryptBASE64(byte[] key)
        {
            // encodeBuffer breaks its output into lines and ends it with a line separator, so the
            // returned string is not a single bare Base64 line.
            Object localObject = new sun.misc.BASE64Encoder();

            return ((sun.misc.BASE64Encoder) localObject).encodeBuffer(key);

        }


    /**
     * 取得私钥
     *
     * @param keyMap
     * @return
     * @throws Exception
     */
    public static string getPrivateKey(Map keyMap)
    {
        // Reads the entry stored by initKey. If the map has no such entry, get returns null and
        // getEncoded throws.
        Key localKey = (Key) keyMap.get(PRIVATE_KEY);
        return encryptBASE64(localKey.getEncoded());
    }


    /**
     * 取得公钥
     *
     * @param keyMap
     * @return
     * @throws Exception
     */
    public static String getPublicKey(Map keyMap)
    {
        Key localKey = (Key) keyMap.get(PUBLIC_KEY);
        return encryptBASE64(localKey.getEncoded());
    }

    /** 
   * 初始化密钥   
   *    */

  public static Map initKey()

  {

    // Each call makes a new 1024-bit pair. The map holds key objects, not strings, and
    // getPublicKey and getPrivateKey turn them into the Base64 strings that the other methods
    // take.
    KeyPairGenerator localKeyPairGenerator = KeyPairGenerator.getInstance(KEY_ALGORITHM);

    localKeyPairGenerator.initialize(1024);

    KeyPair localKeyPair = localKeyPairGenerator.generateKeyPair();

    RSAPublicKey localRSAPublicKey = (RSAPublicKey) localKeyPair.getPublic();

    RSAPrivateKey localRSAPrivateKey = (RSAPrivateKey) localKeyPair.getPrivate();

    HashMap localHashMap = new HashMap(2);

    localHashMap.put(PUBLIC_KEY, localRSAPublicKey);

    localHashMap.put(PRIVATE_KEY, localRSAPrivateKey);

    return localHashMap;

  }



}
