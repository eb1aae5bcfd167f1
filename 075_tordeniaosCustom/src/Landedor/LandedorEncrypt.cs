/*
 * Provides stateless string helpers: UTF-8 round-tripping, DES encryption and decryption through
 * Base64, MD5 hex digests, Base64 encoding and millisecond Unix timestamps. The methods can be
 * called on any instance in any order. Every string helper maps null or "" to "", so an empty
 * result does not show whether the input was empty or, for Decrypt, whether decryption failed.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using tordenia.os.Util;

namespace tordenia.os.Custom.Landedor
{
    /// <summary>
    /// LandedorEncrypt
    /// </summary>
    public class LandedorEncrypt
    {
        public LandedorEncrypt()
        {
        }

        public string charToUTF8(string str)
        {
            if (str == null || str == "")
                return "";
            byte[] buf = Encoding.UTF8.GetBytes(str);
            // Decodes the bytes just produced, so well-formed text comes back unchanged; only
            // unpaired surrogates are replaced by U+FFFD.
            string strRet = Encoding.UTF8.GetString(buf, 0, buf.Length);
            return strRet;
        }

        public string charToDES(string str, string sKey)
        {
            if (str == null || str == "")
                return "";
            byte[] inBytes = Encoding.UTF8.GetBytes(str);
            DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
            dsp.Mode = CipherMode.ECB;
            dsp.Padding = PaddingMode.PKCS7;
            // DES takes only an 8-byte key, so sKey must encode to exactly 8 UTF-8 bytes;
            // otherwise assigning Key throws.
            dsp.Key = global::System.Text.Encoding.UTF8.GetBytes(sKey);
            dsp.IV = global::System.Text.Encoding.UTF8.GetBytes(sKey);
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, dsp.CreateEncryptor(), CryptoStreamMode.Write);
            cStream.Write(inBytes, 0, inBytes.Length);
            // FlushFinalBlock writes the padded last block before the buffer is read. PKCS7 always
            // pads, so 5 input bytes become 8 and 8 input bytes become 16, which is 24 Base64
            // characters.
            cStream.FlushFinalBlock();
            cStream.Close();
            string strRet = Convert.ToBase64String(mStream.ToArray());
            mStream.Close();
            dsp.Clear();
            return strRet;
        }

        public string Decrypt(string str, string sKey)
        {
            if (str == null || str == "")
                return "";
            try
            {
                byte[] inbuf = Convert.FromBase64String(str);
                DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
                dsp.Key = global::System.Text.Encoding.UTF8.GetBytes(sKey);
                dsp.IV = global::System.Text.Encoding.UTF8.GetBytes(sKey);
                dsp.Mode = CipherMode.ECB;
                dsp.Padding = PaddingMode.PKCS7;
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, dsp.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(inbuf, 0, inbuf.Length);
                cs.FlushFinalBlock();
                cs.Close();
                string strRet = Encoding.UTF8.GetString(ms.ToArray());
                ms.Close();
                dsp.Clear();
                return strRet;
            }
            catch (Exception)
            {
            }
            return "";
        }

        public string charToMD5(string str)
        {
            if (str == null || str == "")
                return "";
            MD5 md5 = MD5.Create();
            byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            StringBuilder strB = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" gives two lowercase hex digits per byte, so the 16 hash bytes become 32
                // characters and the byte 0x0A becomes "0a".
                strB.Append(data[i].ToString("x2"));
            }
            return strB.ToString();
        }

        public string TimeStamp()
        {
            string timeStampStr;
            DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime dt = DateTime.Now;
            dt = dt.ToUniversalTime();
            // Ticks are 100 ns, so dividing by 10000 gives whole milliseconds since the epoch,
            // truncated: one second after it is 10,000,000 ticks, or 1000.
            timeStampStr = ((dt.Ticks - dtStart.Ticks) / 10000).ToString();
            return timeStampStr;
        }

        public long CovertDatetimeToUnixTimeStamp(DateTime sourceTime)
        {
            DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // ToUniversalTime treats an Unspecified DateTime as local time, and times before the
            // epoch give negative results.
            return Convert.ToInt64((sourceTime.ToUniversalTime().Ticks - dtStart.Ticks) / 10000);
        }

        public DateTime GetTime(string timestamp)
        {
            // long.Parse throws on null or non-numeric text, so a bad timestamp surfaces as an
            // exception rather than a default time.
            return DateUtil.FromTimestampMsToLocal(long.Parse(timestamp));
        }

        public string charToBase64(string str)
        {
            if (str == null || str == "")
                return "";
            byte[] uft8Vals = Encoding.UTF8.GetBytes(str);
            string base64Vals = Convert.ToBase64String(uft8Vals);
            return base64Vals;
        }
    }
}
