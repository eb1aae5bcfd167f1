// Replacement for IKVM's java.security / javax.crypto (IKVM not served): the members the converted Java code calls, handing on to BouncyCastle.Cryptography.
using System;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace java.security
{
    public interface Key { string getAlgorithm(); byte[] getEncoded(); }
    public interface PublicKey : Key { }
    public interface PrivateKey : Key { }

    internal sealed class RsaKey : global::java.security.interfaces.RSAPublicKey, global::java.security.interfaces.RSAPrivateKey
    {
        internal readonly AsymmetricKeyParameter Param;
        internal RsaKey(AsymmetricKeyParameter param) { Param = param; }
        public string getAlgorithm() { return "RSA"; }
        public byte[] getEncoded()
        {
            return Param.IsPrivate
                ? PrivateKeyInfoFactory.CreatePrivateKeyInfo(Param).GetDerEncoded()
                : SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(Param).GetDerEncoded();
        }
        public override string ToString()
        {
            var k = (RsaKeyParameters)Param;
            return (Param.IsPrivate ? "RSA private key" : "RSA public key") + ", modulus: " + k.Modulus.ToString(16) + (Param.IsPrivate ? "" : ", public exponent: " + k.Exponent.ToString(16));
        }
    }

    public sealed class KeyFactory
    {
        private readonly string algorithm;
        private KeyFactory(string algorithm) { this.algorithm = algorithm; }

        public static KeyFactory getInstance(string algorithm)
        {
            if (!string.Equals(algorithm, "RSA", StringComparison.OrdinalIgnoreCase)) throw new NoSuchAlgorithmException(algorithm);
            return new KeyFactory(algorithm);
        }

        public string getAlgorithm() { return algorithm; }

        public PublicKey generatePublic(global::java.security.spec.KeySpec spec)
        {
            switch (spec)
            {
                case global::java.security.spec.X509EncodedKeySpec x: return new RsaKey(PublicKeyFactory.CreateKey(x.Encoded));
                case global::java.security.spec.RSAPublicKeySpec r: return new RsaKey(new RsaKeyParameters(false, r.Modulus.Value, r.Exponent.Value));
                // Java throws InvalidKeySpecException here; this stub throws ArgumentException and
                // uses that name only as its message.
                default: throw new ArgumentException("InvalidKeySpecException");
            }
        }

        public PrivateKey generatePrivate(global::java.security.spec.KeySpec spec)
        {
            switch (spec)
            {
                case global::java.security.spec.PKCS8EncodedKeySpec p: return new RsaKey(PrivateKeyFactory.CreateKey(p.Encoded));
                case global::java.security.spec.RSAPrivateKeySpec r: return new RsaKey(new RsaKeyParameters(true, r.Modulus.Value, r.Exponent.Value));
                default: throw new ArgumentException("InvalidKeySpecException");
            }
        }
    }

    public class NoSuchAlgorithmException : global::java.lang.Exception
    {
        public NoSuchAlgorithmException(string algorithm) : base(algorithm + " not available") { }
    }

    public sealed class KeyPair
    {
        private readonly PublicKey pub; private readonly PrivateKey priv;
        internal KeyPair(PublicKey pub, PrivateKey priv) { this.pub = pub; this.priv = priv; }
        public PublicKey getPublic() { return pub; }
        public PrivateKey getPrivate() { return priv; }
    }

    public sealed class KeyPairGenerator
    {
        private int bits = 2048;
        private KeyPairGenerator() { }

        public static KeyPairGenerator getInstance(string algorithm)
        {
            if (!string.Equals(algorithm, "RSA", StringComparison.OrdinalIgnoreCase)) throw new NoSuchAlgorithmException(algorithm);
            return new KeyPairGenerator();
        }

        public void initialize(int keysize) { bits = keysize; }

        public KeyPair generateKeyPair()
        {
            var gen = GeneratorUtilities.GetKeyPairGenerator("RSA");
            gen.Init(new RsaKeyGenerationParameters(Org.BouncyCastle.Math.BigInteger.ValueOf(0x10001), new SecureRandom(), bits, 80));
            var pair = gen.GenerateKeyPair();
            return new KeyPair(new RsaKey(pair.Public), new RsaKey(pair.Private));
        }
    }

    public sealed class MessageDigest
    {
        private readonly IDigest md;
        private MessageDigest(IDigest md) { this.md = md; }
        public static MessageDigest getInstance(string algorithm)
        {
            // An unknown name throws BouncyCastle's SecurityUtilityException, not Java's
            // NoSuchAlgorithmException.
            return new MessageDigest(DigestUtilities.GetDigest(string.Equals(algorithm, "SHA", StringComparison.OrdinalIgnoreCase) ? "SHA-1" : algorithm));
        }
        public void update(byte[] input) { md.BlockUpdate(input, 0, input.Length); }
        public byte[] digest() { return DigestUtilities.DoFinal(md); }
    }

    public sealed class Signature
    {
        private readonly ISigner signer;
        private Signature(ISigner signer) { this.signer = signer; }
        public static Signature getInstance(string algorithm) { return new Signature(SignerUtilities.GetSigner(algorithm)); }
        public void initSign(PrivateKey key) { signer.Init(true, ((RsaKey)key).Param); }
        public void initVerify(PublicKey key) { signer.Init(false, ((RsaKey)key).Param); }
        public void update(byte[] data) { signer.BlockUpdate(data, 0, data.Length); }
        public byte[] sign() { return signer.GenerateSignature(); }
        public bool verify(byte[] signature) { return signer.VerifySignature(signature); }
    }
}

namespace java.security.interfaces
{
    public interface RSAPublicKey : global::java.security.PublicKey { }
    public interface RSAPrivateKey : global::java.security.PrivateKey { }
}

namespace java.security.spec
{
    public interface KeySpec { }

    public class PKCS8EncodedKeySpec : KeySpec
    {
        internal readonly byte[] Encoded;
        public PKCS8EncodedKeySpec(byte[] encoded) { Encoded = encoded; }
    }

    public class X509EncodedKeySpec : KeySpec
    {
        internal readonly byte[] Encoded;
        public X509EncodedKeySpec(byte[] encoded) { Encoded = encoded; }
    }

    public class RSAPublicKeySpec : KeySpec
    {
        internal readonly global::java.math.BigInteger Modulus, Exponent;
        public RSAPublicKeySpec(global::java.math.BigInteger modulus, global::java.math.BigInteger publicExponent) { Modulus = modulus; Exponent = publicExponent; }
    }

    public class RSAPrivateKeySpec : KeySpec
    {
        internal readonly global::java.math.BigInteger Modulus, Exponent;
        public RSAPrivateKeySpec(global::java.math.BigInteger modulus, global::java.math.BigInteger privateExponent) { Modulus = modulus; Exponent = privateExponent; }
    }
}

namespace javax.crypto
{
    public interface SecretKey : global::java.security.Key { }

    public sealed class Cipher
    {
        public const int ENCRYPT_MODE = 1, DECRYPT_MODE = 2;
        private readonly IBufferedCipher cipher;
        private Cipher(IBufferedCipher cipher) { this.cipher = cipher; }

        // a bare "RSA" is Java's RSA/ECB/PKCS1Padding
        public static Cipher getInstance(string transformation)
        {
            if (string.Equals(transformation, "RSA", StringComparison.OrdinalIgnoreCase)) transformation = "RSA/ECB/PKCS1Padding";
            return new Cipher(CipherUtilities.GetCipher(transformation));
        }

        public void init(int opmode, global::java.security.Key key)
        {
            // Any mode other than ENCRYPT_MODE decrypts. Only an RsaKey made by these stubs gets
            // through the cast, so a SecretKeySpec fails here, where Java would take it for a
            // cipher such as AES.
            cipher.Init(opmode == ENCRYPT_MODE, ((global::java.security.RsaKey)key).Param);
        }

        public byte[] doFinal(byte[] input) { return cipher.DoFinal(input); }
        public byte[] doFinal(byte[] input, int offset, int len) { return cipher.DoFinal(input, offset, len); }
    }

    public sealed class KeyGenerator
    {
        private readonly string algorithm;
        private readonly CipherKeyGenerator gen;
        private KeyGenerator(string algorithm) { this.algorithm = algorithm; gen = GeneratorUtilities.GetKeyGenerator(algorithm); }
        public static KeyGenerator getInstance(string algorithm) { return new KeyGenerator(algorithm); }
        public SecretKey generateKey() { return new global::javax.crypto.spec.SecretKeySpec(gen.GenerateKey(), algorithm); }
    }

    public sealed class Mac
    {
        private readonly IMac mac;
        private Mac(IMac mac) { this.mac = mac; }
        public static Mac getInstance(string algorithm) { return new Mac(MacUtilities.GetMac(algorithm)); }
        public void init(global::java.security.Key key) { mac.Init(new KeyParameter(key.getEncoded())); }
        public byte[] doFinal(byte[] input) { mac.BlockUpdate(input, 0, input.Length); return MacUtilities.DoFinal(mac); }
    }
}

namespace javax.crypto.spec
{
    public class SecretKeySpec : global::javax.crypto.SecretKey
    {
        private readonly byte[] key; private readonly string algorithm;
        /// <summary>
        /// Java throws IllegalArgumentException for a null or empty key; here a null key fails in
        /// Clone with NullReferenceException, and an empty key is accepted.
        /// </summary>
        public SecretKeySpec(byte[] key, string algorithm) { this.key = (byte[])key.Clone(); this.algorithm = algorithm; }
        public string getAlgorithm() { return algorithm; }
        public byte[] getEncoded() { return (byte[])key.Clone(); }
    }
}
