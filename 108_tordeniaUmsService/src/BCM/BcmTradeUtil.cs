/*
 * Signs data with RSA keys held locally and turns between key formats, builds the strings and HTML
 * that carry the signatures, and sends sign and verify work to a separate proxy over TCP. Local
 * signing either loads a key by its XML form or decodes a base64 key by hand: DecodePemPrivateKey
 * hands the bytes to DecodePrivateKeyInfo, which checks and strips an outer wrapper and passes the
 * rest to DecodeRSAPrivateKey, which reads eight integers through GetIntegerSize. The proxy
 * methods share the JavaProxyIP and JavaProxyPort settings, one request format and one reply
 * format. Each opens a new socket per call and returns an empty string when anything goes wrong
 * after the arguments are checked.
 */
namespace tordenia.UmsService.BCM
{
    using tordenia.Util;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Org.BouncyCastle.Crypto.Parameters;
    using Org.BouncyCastle.OpenSsl;
    using Org.BouncyCastle.Security;

    public class BcmTradeUtil
    {
        /// <summary>
        /// Read again from config on every access; a missing or empty "javaproxy.ip" falls back to
        /// the loopback address. An IP that can't be parsed throws later, inside the callers' try
        /// blocks.
        /// </summary>
        public static string JavaProxyIP
        {
            get
            {
                string str = Util.Config.Get("javaproxy.ip");
                if (string.IsNullOrEmpty(str))
                {
                    str = "127.0.0.1";
                }
                return str;
            }
        }

        /// <summary>
        /// Falls back to 9300 when "javaproxy.port" is missing, and also when it is not a valid
        /// int, because the parse exception is swallowed.
        /// </summary>
        public static int JavaProxyPort
        {
            get
            {
                int port = 9300;
                try
                {
                    if (!string.IsNullOrEmpty(Util.Config.Get("javaproxy.port")))
                    {
                        port = int.Parse(Util.Config.Get("javaproxy.port"));
                    }
                }
                catch (Exception)
                {
                }
                return port;
            }
        }

        /// <summary>
        /// Converts the key to .NET XML form first, then signs the bytes of signStr in the given
        /// encoding with the hash named by signerSymbol. The result is the base64 of the raw
        /// signature.
        /// </summary>
        public static string RSAPrivateSign(string signStr, string privateKey, string encoding = "UTF-8", string signerSymbol = "SHA256")
        {
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
            provider.FromXmlString(RSAPrivateKeyJava2DotNet(privateKey));
            byte[] bytes = Encoding.GetEncoding(encoding).GetBytes(signStr);
            return Convert.ToBase64String(provider.SignData(bytes, signerSymbol));
        }

        /// <summary>
        /// Parses a base64 private key with BouncyCastle and writes it out as a .NET RSAKeyValue
        /// XML string; the cast throws InvalidCastException when the key is not an RSA key with CRT
        /// parts. Each big integer is written as its unsigned big-endian bytes in base64, and D is
        /// placed last under the name Exponent as BouncyCastle calls it.
        /// </summary>
        public static string RSAPrivateKeyJava2DotNet(string privateKey)
        {
            RsaPrivateCrtKeyParameters parameters = (RsaPrivateCrtKeyParameters) PrivateKeyFactory.CreateKey(Convert.FromBase64String(privateKey));
            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent><P>{2}</P><Q>{3}</Q><DP>{4}</DP><DQ>{5}</DQ><InverseQ>{6}</InverseQ><D>{7}</D></RSAKeyValue>", new object[] { Convert.ToBase64String(parameters.Modulus.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.PublicExponent.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.P.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.Q.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.DP.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.DQ.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.QInv.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.Exponent.ToByteArrayUnsigned()) });
        }

        /// <summary>
        /// Unlike RSAPrivateSign, the key goes through the hand-written decoder. If decoding fails
        /// it yields null, and the SignData call then throws NullReferenceException to the caller.
        /// </summary>
        public static string SignWithRSASHA256(string content, string privateKey, string charset)
        {
            byte[] bytes = Encoding.GetEncoding(charset).GetBytes(content);
            RSACryptoServiceProvider rsa = DecodePemPrivateKey(privateKey);
            SHA256CryptoServiceProvider sha256 = new SHA256CryptoServiceProvider();
            byte[] inArray = rsa.SignData(bytes, "SHA256");
            return Convert.ToBase64String(inArray);
        }

        /// <summary>
        /// Expects only the base64 body of the key; header or footer lines or whitespace Convert
        /// does not accept make FromBase64String throw FormatException.
        /// </summary>
        private static RSACryptoServiceProvider DecodePemPrivateKey(string pemstr)
        {
            byte[] buffer = Convert.FromBase64String(pemstr);
            if (buffer != null)
            {
                return DecodePrivateKeyInfo(buffer);
            }
            return null;
        }

        /// <summary>
        /// Walks the outer wrapper a fixed number of bytes at a time and returns null at the first
        /// byte that doesn't match; any read past the end or other exception also gives null.
        /// Whatever is left after the header is handed whole to DecodeRSAPrivateKey.
        /// </summary>
        private static RSACryptoServiceProvider DecodePrivateKeyInfo(byte[] pkcs8)
        {
            byte[] buffer;
            BinaryReader reader = new BinaryReader(new MemoryStream(pkcs8));
            int streamLength = (int) reader.BaseStream.Length;
            byte[] expectedAlgorithmId = new byte[] { 
                0x30, 13, 6, 9, 0x2a, 0x86, 0x48, 0x86, 0xf7, 13, 
                1, 1, 1, 5, 0
             };
            byte[] algorithmId = new byte[15];
            try
            {
                byte nextByte;
                // ReadUInt16 is little-endian, so 0x8130 matches the stream bytes 0x30 then 0x81,
                // and 0x8230 matches 0x30 then 0x82. In the first case one more byte is skipped
                // and in the second two, before the next check.
                ushort twoBytes = reader.ReadUInt16();
                if (twoBytes == 0x8130)
                {
                    reader.ReadByte();
                }
                else
                {
                    if (twoBytes != 0x8230)
                    {
                        reader.Close();
                        return null;
                    }
                    reader.ReadInt16();
                }
                nextByte = reader.ReadByte();
                if (nextByte != 2)
                {
                    reader.Close();
                    return null;
                }
                // Only the stream bytes 0x01 0x00 give the value 1 here.
                twoBytes = reader.ReadUInt16();
                if (twoBytes != 1)
                {
                    reader.Close();
                    return null;
                }
                // The next 15 bytes must equal the fixed header in expectedAlgorithmId exactly, compared byte for
                // byte.
                algorithmId = reader.ReadBytes(15);
                if (!CompareBytearrays(algorithmId, expectedAlgorithmId))
                {
                    reader.Close();
                    return null;
                }
                nextByte = reader.ReadByte();
                if (nextByte != 4)
                {
                    reader.Close();
                    return null;
                }
                // 0x81 means one extra length byte is skipped and 130 (0x82) means two; any other
                // value is a length on its own and nothing is skipped. The length is never used,
                // because the rest of the stream is taken as the inner key.
                nextByte = reader.ReadByte();
                if (nextByte == 0x81)
                {
                    reader.ReadByte();
                }
                else if (nextByte == 130)
                {
                    reader.ReadUInt16();
                }
                buffer = reader.ReadBytes((int) (streamLength - reader.BaseStream.Position));
                RSACryptoServiceProvider provider = DecodeRSAPrivateKey(buffer);
                return provider;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Returns true only when both arrays have the same length and equal bytes at every index;
        /// two empty arrays compare equal. A null argument throws.
        /// </summary>
        private static bool CompareBytearrays(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
            {
                return false;
            }
            int index = 0;
            byte[] buffer = a;
            int i = 0;
            while (i < buffer.Length)
            {
                byte current = buffer[i];
                if (current != b[index])
                {
                    return false;
                }
                index++;
                i++;
            }
            return true;
        }

        /// <summary>
        /// The eight integers must come in the order read below, because each GetIntegerSize call
        /// carries on from where the last ReadBytes stopped. If the first check fails, or
        /// ImportParameters rejects the parts, null is returned.
        /// </summary>
        private static RSACryptoServiceProvider DecodeRSAPrivateKey(byte[] privkey)
        {
            byte[] modulus;
            byte[] exponent;
            byte[] d;
            byte[] p;
            byte[] q;
            byte[] dp;
            byte[] dq;
            byte[] inverseQ;
            BinaryReader reader = new BinaryReader(new MemoryStream(privkey));
            try
            {
                byte version;
                int size;
                ushort twoBytes = reader.ReadUInt16();
                if (twoBytes == 0x8130)
                {
                    reader.ReadByte();
                }
                else
                {
                    if (twoBytes != 0x8230)
                    {
                        reader.Close();
                        return null;
                    }
                    reader.ReadInt16();
                }
                // Read little-endian, 0x102 means the stream bytes 0x02 0x01; the single byte that
                // follows must be zero.
                twoBytes = reader.ReadUInt16();
                if (twoBytes != 0x102)
                {
                    reader.Close();
                    return null;
                }
                version = reader.ReadByte();
                if (version != 0)
                {
                    reader.Close();
                    return null;
                }
                // When an element does not begin with the expected tag, GetIntegerSize returns 0,
                // so that part becomes an empty array and the error shows up only at
                // ImportParameters.
                size = GetIntegerSize(reader);
                modulus = reader.ReadBytes(size);
                size = GetIntegerSize(reader);
                exponent = reader.ReadBytes(size);
                size = GetIntegerSize(reader);
                d = reader.ReadBytes(size);
                size = GetIntegerSize(reader);
                p = reader.ReadBytes(size);
                size = GetIntegerSize(reader);
                q = reader.ReadBytes(size);
                size = GetIntegerSize(reader);
                dp = reader.ReadBytes(size);
                size = GetIntegerSize(reader);
                dq = reader.ReadBytes(size);
                size = GetIntegerSize(reader);
                inverseQ = reader.ReadBytes(size);
                RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
                RSAParameters parameters = new RSAParameters {
                    Modulus = modulus,
                    Exponent = exponent,
                    D = d,
                    P = p,
                    Q = q,
                    DP = dp,
                    DQ = dq,
                    InverseQ = inverseQ
                };
                provider.ImportParameters(parameters);
                return provider;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Consumes a tag byte and a length, then drops leading zero bytes so the caller reads only
        /// the unsigned magnitude. For example, 0x81 0x81 followed by a 0x00 pad gives 129, and
        /// after one zero it gives 128. It returns 0 without reading further when the tag is not 2.
        /// </summary>
        private static int GetIntegerSize(BinaryReader binr)
        {
            if (binr.ReadByte() != 2)
            {
                return 0;
            }
            byte lengthByte = binr.ReadByte();
            int count;
            if (lengthByte == 0x81)
            {
                count = binr.ReadByte();
            }
            else if (lengthByte == 130)
            {
                // The two length bytes come high first; placing them low-first in a four-byte
                // array lets little-endian BitConverter rebuild the value. For example, 0x01 0x02
                // becomes 258.
                byte highByte = binr.ReadByte();
                byte lowByte = binr.ReadByte();
                byte[] value = new byte[] { lowByte, highByte, 0, 0 };
                count = BitConverter.ToInt32(value, 0);
            }
            else
            {
                count = lengthByte;
            }
            // Each zero read lowers the count. The first non-zero byte is also consumed by this
            // loop, so the Seek below steps back one byte to leave it for ReadBytes.
            while (binr.ReadByte() == 0)
            {
                count--;
            }
            binr.BaseStream.Seek(-1L, SeekOrigin.Current);
            return count;
        }

        /// <summary>
        /// Decrypts base64 ciphertext with the hand-decoded key using PKCS#1 v1.5 padding (the
        /// false argument turns off OAEP) and decodes the plaintext in input_charset. A failed key
        /// decode gives null and a NullReferenceException; a wrong key or bad data makes Decrypt
        /// throw CryptographicException.
        /// </summary>
        public static string Decrypt(string singData, string privateKey, string input_charset)
        {
            string str = "";
            byte[] bytes = Convert.FromBase64String(singData);
            RSACryptoServiceProvider provider = DecodePemPrivateKey(privateKey);
            SHA256CryptoServiceProvider sha256 = new SHA256CryptoServiceProvider();
            byte[] plainBytes = provider.Decrypt(bytes, false);
            char[] chars = new char[Encoding.GetEncoding(input_charset).GetCharCount(plainBytes, 0, plainBytes.Length)];
            Encoding.GetEncoding(input_charset).GetChars(plainBytes, 0, plainBytes.Length, chars, 0);
            str = new string(chars);
            return str;
        }

        /// <summary>
        /// Takes the key as .NET XML and signs the UTF-8 bytes with SHA-256. Rather than encoding
        /// the raw signature, it base64-encodes the UTF-8 text of its lowercase hex form, so
        /// signature bytes 0xAB 0x01 give "ab01" and then "YWIwMQ==". The copy in keyCopy plays no
        /// part in the result.
        /// </summary>
        public static string Sign(string contentForSign, string privateKey)
        {
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
            provider.FromXmlString(privateKey);
            RSACryptoServiceProvider keyCopy = new RSACryptoServiceProvider();
            RSAParameters parameters = provider.ExportParameters(true);
            keyCopy.ImportParameters(parameters);
            using (SHA256CryptoServiceProvider sha256 = new SHA256CryptoServiceProvider())
            {
                byte[] inArray = provider.SignData(Encoding.UTF8.GetBytes(contentForSign), sha256);
                return EncodeBase64("utf-8", BytesToHex(inArray));
            }
        }

        /// <summary>
        /// Returns the input unchanged only if Convert.ToBase64String throws; an unknown code_type
        /// throws from GetEncoding before the try and reaches the caller.
        /// </summary>
        public static string EncodeBase64(string code_type, string code)
        {
            string str = "";
            byte[] bytes = Encoding.GetEncoding(code_type).GetBytes(code);
            try
            {
                str = Convert.ToBase64String(bytes);
                return str;
            }
            catch
            {
                str = code;
                return str;
            }
        }

        /// <summary>
        /// Two lowercase hex digits per byte, with PadLeft keeping leading zeros, so 0x0A gives
        /// "0a" and 255 gives "ff".
        /// </summary>
        public static string BytesToHex(byte[] data)
        {
            StringBuilder builder = new StringBuilder(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                builder.Append(Convert.ToString(data[i], 0x10).PadLeft(2, '0'));
            }
            return builder.ToString();
        }

        public static string RsaSign(string data, string privatekey)
        {
            CspParameters parameters = new CspParameters();
            // The 2048-bit size passed here does not decide the key size, because FromXmlString
            // below replaces the key with the one supplied.
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider(0x800, parameters);
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            provider.FromXmlString(privatekey);
            byte[] inArray = provider.SignData(bytes, "SHA256");
            return Convert.ToBase64String(inArray);
        }

        /// <summary>
        /// source is the caller's own dictionary, not a copy, so a null param throws on
        /// enumeration. Pairs are sorted by key with the default string comparer, pairs whose key
        /// or value is null or whose value is empty are skipped, and nothing is URL-encoded. For
        /// example, path "/pay" with b=2, a=1, c="" gives "/pay?a=1&amp;b=2", and with no usable
        /// pairs it gives "/pay?".
        /// </summary>
        public static string BuildOrderedSignStr(string path, Dictionary<string, string> param)
        {
            Dictionary<string, string> source = new Dictionary<string, string>();
            source = param;
            IOrderedEnumerable<KeyValuePair<string, string>> enumerable = from s in source orderby s.Key select s;
            StringBuilder builder = new StringBuilder(path);
            builder.Append("?");
            bool hasPair = false;
            foreach (KeyValuePair<string, string> pair in enumerable)
            {
                string key = pair.Key;
                string value = pair.Value;
                if (((value == null) || (key == null)) || value.Equals(""))
                {
                    continue;
                }
                if (hasPair)
                {
                    builder.Append("&");
                }
                else
                {
                    hasPair = true;
                }
                builder.Append(key).Append("=").Append(value);
            }
            string signStr = builder.ToString();
            return signStr;
        }

        /// <summary>
        /// Unlike BuildOrderedSignStr, keys are not sorted and come in the dictionary's enumeration
        /// order. Null or empty values are skipped and a null or empty dictionary gives "". The
        /// "&amp;" goes only before the second and later pairs that are kept, so a skipped first
        /// entry leaves no leading separator.
        /// </summary>
        public static string GetData(Dictionary<string, string> uploadData)
        {
            string str = "";
            if ((uploadData != null) && (uploadData.Count != 0))
            {
                StringBuilder builder = new StringBuilder();
                int pairCount = 0;
                foreach (string key in uploadData.Keys)
                {
                    if ((uploadData[key] == null) || uploadData[key].Equals(""))
                    {
                        continue;
                    }
                    if (pairCount > 0)
                    {
                        builder.AppendFormat("&{0}={1}", key, uploadData[key]);
                    }
                    else
                    {
                        builder.AppendFormat("{0}={1}", key, uploadData[key]);
                    }
                    pairCount++;
                }
                str = builder.ToString();
            }
            return str;
        }

        /// <summary>
        /// The argument checks throw to the caller, but areaId is checked before the config path is
        /// built and the others after. Once the socket work starts, every failure is logged and
        /// turned into an empty return, so callers must treat "" as failure. The merchant
        /// certificate id, the per-area config path and the data go to the proxy's encrypt command,
        /// and the reply's data.sign is returned.
        /// </summary>
        public static string SignWhithSha1WithRsa(string xmlData, string areaId, string merCertId)
        {
            if (string.IsNullOrEmpty(areaId))
            {
                throw new Exception("分区ID为空");
            }
            string xmlConfigPath = Path.Combine(HttpRuntime.AppDomainAppPath, "BCMCerts", areaId, "ini", "BocompayMerchant.xml");
            // Backslashes from Path.Combine are turned into forward slashes before the path is
            // sent to the proxy.
            xmlConfigPath = xmlConfigPath.Replace(@"\", "/");
            if (string.IsNullOrEmpty(merCertId))
            {
                throw new Exception("商户号为空");
            }
            if (string.IsNullOrEmpty(xmlData))
            {
                throw new Exception("加密数据为空");
            }
            string sign = "";
            try
            {
                IPAddress address = IPAddress.Parse(JavaProxyIP);
                IPEndPoint remoteEP = new IPEndPoint(address, JavaProxyPort);
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(remoteEP);
                JObject request = new JObject();
                JObject data = new JObject();
                data["merCertId"] = merCertId;
                data["xmlConfigPath"] = xmlConfigPath;
                data["signData"] = xmlData;
                request["data"] = data;
                // The wire format is the proxy class name, a pipe, the command, a colon and
                // compact JSON with everything under "data". It is sent as GB2312 bytes, so
                // characters that encoding lacks are replaced.
                string command = string.Format("cn.tordenia.javaproxy.bcmbank.BcmBankPayProxy|encrypt:{0}", request.ToString(Formatting.None, new JsonConverter[0]));
                Util.Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送交通银行银行扫码支付加密请求: {0},{1}", merCertId, xmlConfigPath));
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(command);
                socket.Send(bytes);
                byte[] receiveBuffer = new byte[0x2000];
                // Reading is left to JavaProxyReply.Receive with an 8192-byte working buffer. The
                // socket is closed only on this path; an exception before this point leaves it to
                // the catch, which does not close it.
                string msg = JavaProxyReply.Receive(socket, receiveBuffer);
                socket.Close();
                if (string.IsNullOrEmpty(msg))
                {
                    throw new Exception("从JAVA代理服务器获取交通银行扫码支付加密应答为空");
                }
                JObject reply = JObject.Parse(msg);
                // status is compared as text with true.ToString(), which is "True". A missing
                // status, data, sign or message token throws NullReferenceException here, and the
                // catch turns it into an empty return.
                if (reply["status"].ToString() == true.ToString())
                {
                    sign = reply["data"]["sign"].ToString();
                    Util.Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取交通银行扫码支付加密应答: {0}", sign));
                    return sign;
                }
                Util.Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送交通银行银行扫码支付加密请求时出现错误:{0}", reply["message"].ToString()));
                return sign;
            }
            catch (Exception exception)
            {
                Util.Logger.GetRoot().Error("向JAVA代理服务器发送交通银行银行扫码支付加密请求时出现错误。", exception);
            }
            return sign;
        }

        /// <summary>
        /// Sends content and the per-area config path to the proxy's verify command and returns
        /// data.verifyResult as text. An empty or null content or areaId throws before any network
        /// work. The empty reply exception thrown inside the try is caught and logged like any
        /// other failure, so a proxy or parse problem also gives "".
        /// </summary>
        public static string Verify(string content, string areaId)
        {
            if (string.IsNullOrEmpty(content))
            {
                throw new Exception("验签数据为空");
            }
            if (string.IsNullOrEmpty(areaId))
            {
                throw new Exception("分区ID为空");
            }
            string xmlConfigPath = Path.Combine(HttpRuntime.AppDomainAppPath, "BCMCerts", areaId, "ini", "BocompayMerchant.xml");
            xmlConfigPath = xmlConfigPath.Replace(@"\", "/");
            Util.Logger.GetRoot().Info("交通银行XML配置文件路径为：" + xmlConfigPath);
            string msg = "";
            try
            {
                IPAddress address = IPAddress.Parse(JavaProxyIP);
                IPEndPoint remoteEP = new IPEndPoint(address, JavaProxyPort);
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(remoteEP);
                JObject request = new JObject();
                JObject data = new JObject();
                data["verifyData"] = content;
                data["xmlConfigPath"] = xmlConfigPath;
                request["data"] = data;
                string command = string.Format("cn.tordenia.javaproxy.bcmbank.BcmBankPayProxy|verify:{0}", request.ToString(Formatting.None, new JsonConverter[0]));
                // This log line holds the whole command, including the data being verified.
                Util.Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送交通银行扫码支付验签请求: {0}", command));
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(command);
                socket.Send(bytes);
                byte[] receiveBuffer = new byte[0x2000];
                string replyText = JavaProxyReply.Receive(socket, receiveBuffer);
                Util.Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取交通银行扫码支付验签应答: {0}", replyText));
                socket.Close();
                if (string.IsNullOrEmpty(replyText))
                {
                    throw new Exception("从JAVA代理服务器获取交通银行被扫支付验签的应答为空");
                }
                JObject reply = JObject.Parse(replyText);
                if (reply["status"].ToString() == true.ToString())
                {
                    msg = reply["data"]["verifyResult"].ToString();
                    return msg;
                }
                Util.Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送交通银行扫码支付验签请求时出现错误:{0}", reply["message"].ToString()));
                return msg;
            }
            catch (Exception exception)
            {
                Util.Logger.GetRoot().Error("向JAVA代理服务器发送交通银行扫码支付验签请求时出现错误。", exception);
            }
            return msg;
        }

        /// <summary>
        /// Same verify exchange as Verify, but the config path is fixed under BCMCerts/BcmCert and
        /// has no area folder or "ini" level, so every notification is checked with one
        /// configuration.
        /// </summary>
        public static string NotiftVerify(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                throw new Exception("验签数据为空");
            }
            string xmlConfigPath = Path.Combine(HttpRuntime.AppDomainAppPath, "BCMCerts", "BcmCert", "BocompayMerchant.xml");
            xmlConfigPath = xmlConfigPath.Replace(@"\", "/");
            Util.Logger.GetRoot().Info("交通银行支付通知XML配置文件路径为：" + xmlConfigPath);
            string msg = "";
            try
            {
                IPAddress address = IPAddress.Parse(JavaProxyIP);
                IPEndPoint remoteEP = new IPEndPoint(address, JavaProxyPort);
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(remoteEP);
                JObject request = new JObject();
                JObject data = new JObject();
                data["verifyData"] = content;
                data["xmlConfigPath"] = xmlConfigPath;
                request["data"] = data;
                string command = string.Format("cn.tordenia.javaproxy.bcmbank.BcmBankPayProxy|verify:{0}", request.ToString(Formatting.None, new JsonConverter[0]));
                Util.Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送交通银行支付通知验签请求: {0}", command));
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(command);
                socket.Send(bytes);
                byte[] receiveBuffer = new byte[0x2000];
                string replyText = JavaProxyReply.Receive(socket, receiveBuffer);
                Util.Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取交通银行支付通知验签应答: {0}", replyText));
                socket.Close();
                if (string.IsNullOrEmpty(replyText))
                {
                    throw new Exception("从JAVA代理服务器获取交通银行支付通知验签的应答为空");
                }
                JObject reply = JObject.Parse(replyText);
                if (reply["status"].ToString() == true.ToString())
                {
                    msg = reply["data"]["verifyResult"].ToString();
                    return msg;
                }
                Util.Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送交通银行支付通知验签请求时出现错误:{0}", reply["message"].ToString()));
                return msg;
            }
            catch (Exception exception)
            {
                Util.Logger.GetRoot().Error("向JAVA代理服务器发送交通银行支付通知验签请求时出现错误。", exception);
            }
            return msg;
        }

        /// <summary>
        /// Returns HTML for a hidden form that the browser submits as soon as it loads; postData
        /// goes in the field RSASignData. "_input_charset=utf-8" is added to url with no separator,
        /// so the caller's url must already end with "?" or "&amp;" for it to form a query
        /// parameter. A null strMethod throws on ToLower.
        /// </summary>
        public static string BuildRequest(string url, string postData, string strMethod, string strButtonValue = "交通银行跳转支付")
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<form id='alipaysubmit' name='alipaysubmit' action='" + HttpUtility.HtmlEncode(url + "_input_charset=utf-8") + "' method='" + HttpUtility.HtmlEncode(strMethod.ToLower().Trim()) + "'>");
            builder.Append("<input type='hidden' name='RSASignData' value='" + HttpUtility.HtmlEncode(postData) + "'/>");
            builder.Append("<input type='submit' value='" + HttpUtility.HtmlEncode(strButtonValue) + "' style='display:none;'></form>");
            builder.Append("<script>document.forms['alipaysubmit'].submit();</script>");
            return builder.ToString();
        }

        /// <summary>
        /// Posts postData as UTF-8 form content and returns the response body read line by line
        /// with the line breaks dropped. Any exception, including an HTTP error status raised by
        /// GetResponse, comes back as a fixed prefix plus the exception message instead of being
        /// thrown, so callers can tell failure only by looking at the text.
        /// </summary>
        public static string BuildRequest(string url, string postData)
        {
            Encoding encoding = Encoding.GetEncoding("utf-8");
            byte[] buffer = encoding.GetBytes(postData);
            string str = "";
            try
            {
                HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
                request.Method = "post";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = buffer.Length;
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(buffer, 0, buffer.Length);
                requestStream.Close();
                HttpWebResponse response = (HttpWebResponse) request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(responseStream, encoding);
                StringBuilder builder = new StringBuilder();
                string line = null;
                while ((line = reader.ReadLine()) != null)
                {
                    builder.Append(line);
                }
                responseStream.Close();
                str = builder.ToString();
            }
            catch (Exception exception)
            {
                str = "报错：" + exception.Message;
            }
            return str;
        }
    }
}
