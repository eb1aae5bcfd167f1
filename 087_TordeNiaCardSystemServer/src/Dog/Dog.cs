/*
 * Reads a fixed-layout string from a hardware key through the CSoftDog COM object, slices each
 * field out of it by character offset, and writes changes back to the key. Create reads the key
 * and rejects data shorter than 90 characters, so every property's Substring stays in range.
 * RemainHours parses its hex field at offset 86 on first use and caches it in _remainHours.
 * DecreaseHours lowers that cached value and writes it back at the same offset. RefreshFromFile
 * reads hex text from a file, confirms the key is readable via Create, deletes the file, then
 * decodes the text to ASCII and writes it over the key from offset 0.
 */
using System;
using System.Text;
using ATLComLib;
using TordeNia.CardSystem.Server.Packages;
using System.IO;

namespace TordeNia.CardSystem.Server.Dog
{
    public class Dog
    {
        /// <summary>
        /// Raw string read from the key; every property cuts its value from this at a fixed offset.
        /// </summary>
        private string _data;
        /// <summary>
        /// -1 marks "not yet parsed"; a successful parse yields 0 to 65535, so it can never be -1
        /// afterwards.
        /// </summary>
        private int _remainHours = -1;
        /// <summary>
        /// Protected so that instances normally come from Create, which enforces the minimum
        /// length.
        /// </summary>
        protected Dog(string data)
        {
            this._data = data;
        }

        /// <summary>
        /// 创建加密狗实例
        /// </summary>
        /// <returns>狗</returns>
        public static Dog Create()
        {
            string data = Dog.Read();
            // 90 is the minimum because the furthest field, RemainHours, reads characters 86
            // through 89.
            if (string.IsNullOrEmpty(data) || data.Length < 90)
            {
                ILog.Instance().Insert("读加密狗信息ReadString:Create() 加密狗数据错误!", "加密狗");
                throw new Exception("加密狗数据错误");
            }
            return new Dog(data);
        }

        /// <summary>
        /// 是否允许临时密码
        /// </summary>
        public string AllowBlank { get { return this._data.Substring(4, 1); } }

        /// <summary>
        /// 是否允许用户密码
        /// </summary>
        public string AllowUser { get { return this._data.Substring(5, 1); } }

        /// <summary>
        /// 有效期截止时间
        /// </summary>
        public DateTime ExpireDate
        {
            get
            {
                // Characters 32-39 are rebuilt as year-month-day, e.g. "20120229" becomes
                // "2012-02-29"; Convert.ToDateTime throws if the result is not a valid date.
                return Convert.ToDateTime(this._data.Substring(32, 4) + "-" + this._data.Substring(36, 2) + "-" + this._data.Substring(38, 2).ToString());
            }
        }

        /// <summary>
        /// 初始密码
        /// </summary>
        public string InitPsw { get { return this._data.Substring(7, 12); } }

        /// <summary>
        /// 用户密码
        /// </summary>
        public string UserPsw { get { return this._data.Substring(19, 12); } }
        /// <summary>
        /// 可用小时数，缺省65535，如读到65535就忽略可用小时数
        /// </summary>
        public int RemainHours
        {
            get
            {
                if (this._remainHours == -1)
                {
                    try
                    {
                        // Four hex characters make two bytes, e.g. "FFFF" becomes 65535, which
                        // means unlimited.
                        string remainHourString = this._data.Substring(86, 4);
                        byte[] remainHourBytes = ByteHelper.HexStringToBytes(remainHourString);
                        this._remainHours = (int)ByteHelper.TwoByteToUShort(remainHourBytes);
                    }
                    catch
                    {
                        // The underlying error is replaced and _remainHours stays -1, so the next
                        // read parses again.
                        throw new Exception("加密狗信息错误");
                    }
                }
                return this._remainHours;
            }
            private set
            {
                this._remainHours = value;
            }
        }

        /// <summary>
        /// 可用小时数减1
        /// </summary>
        public void DecreaseHours()
        {
            // 65535 means unlimited and is never decreased; 0 stays 0, so the count cannot wrap
            // below zero.
            if (this.RemainHours != 65535 && this.RemainHours > 0)
            {
                // The cached value is lowered before the write, so if WriteRemainHours throws, the
                // object already holds the smaller count.
                this.RemainHours--;
                this.WriteRemainHours();
            }
        }

        /// <summary>
        /// 读狗中的信息（数据格式）：
        /// 4	ASCII	软件识别码“SHSW”
        /// 1	HEX	允许空密码 0=不允许，1=允许
        /// 1	HEX	允许用户密码 0=不允许，1=允许
        /// 24	ASCII	12个字节的初始密码 不足12字节后面补00
        /// 24	ASCII	12个字节的用户密码 不足12字节后面补00
        /// 8	ASCII	有效期到 例如：20120229
        /// 4	HEX	可用小时数 65535=无限小时 其它=可用小时000~65535
        /// </summary>        
        public static string Read()
        {
            // A fresh COM object is created per call; only one read is attempted and an empty
            // result throws.
            ICSoftDog cSoftDog = new CSoftDog();
            string str = null;
            cSoftDog.ReadString(ref str);
            if (string.IsNullOrEmpty(str))
            {
                ILog.Instance().Insert("读加密狗信息ReadString:Read() 读加密狗失败!", "加密狗");
                throw new Exception("读加密狗失败");
            }
            return str;
        }

        /// <summary>
        /// 用升级数据（十六进制字符串）重写狗中的信息
        /// </summary>        
        public void Refresh(string dog)
        {
            // Each byte needs two hex digits, so odd-length input is rejected before any decoding.
            if (dog.Length % 2 != 0)
            {
                ILog.Instance().Insert("读加密狗信息ReadString:Refresh() 升级文件损坏!", "加密狗");
                throw new Exception("升级文件损坏");
            }
            byte[] Buf = new byte[dog.Length / 2];
            for (int i = 0; i < dog.Length; i += 2)
            {
                // Two characters form one byte, e.g. "41" becomes 0x41; a non-hex character makes
                // byte.Parse throw.
                String K = new String(new char[]{dog[i], dog[i + 1]});
                byte BUF = byte.Parse(K, System.Globalization.NumberStyles.AllowHexSpecifier);
                Buf[i / 2] = BUF;
            }
            // ASCII decoding turns any byte above 0x7F into '?'.
            string _dog = System.Text.Encoding.ASCII.GetString(Buf);
            ICSoftDog cSoftDog = new CSoftDog();
            int retNum = 0;
            // Writes from offset 0, replacing the key's contents; a nonzero retNum signals
            // failure.
            cSoftDog.WriteString(_dog, 0, ref retNum);
            if (retNum != 0)
            {
                ILog.Instance().Insert("读加密狗信息ReadString:Refresh() 升级失败!", "加密狗");
                throw new Exception("升级失败");
            }
        }

        /// <summary>
        /// 写狗中的信息（数据格式）：
        /// 4	HEX	可用小时数 65535=无限小时 其它=可用小时000~65535
        /// </summary>        
        private bool WriteRemainHours()
        {
            ICSoftDog cSoftDog = new CSoftDog();
            int retNum = 0;            
            // The ushort cast stays in range because RemainHours only moves downward from 0-65535.
            byte[] buf = ByteHelper.UShortToTwoByte((ushort)this.RemainHours);
            string data = ByteHelper.BytesToHexString(buf);
            // Offset 86 is the same place RemainHours reads from, so the next Create sees the new
            // value.
            cSoftDog.WriteString(data, 86, ref retNum);
            if (retNum != 0)
            {
                ILog.Instance().Insert("读加密狗信息ReadString:WriteRemainHours() 写加密狗失败!", "加密狗");
                throw new Exception("写加密狗失败");
            }
            // Failure throws above, so this returns true whenever it returns.
            return retNum == 0;
        }

        /// <summary>
        /// 升级
        /// </summary>
        /// <param name="file">文件路径</param>
        public static void RefreshFromFile(string file)
        {
            // A missing file is ignored without error.
            if (File.Exists(file))
            {
                string str = File.ReadAllText(file).Trim();
                // Create throws when the key is unreadable, which happens before the file is
                // deleted, so the file survives in that case.
                Dog d = Create();
                // The file is removed before Refresh runs, so if Refresh throws, the upgrade text
                // is no longer on disk.
                File.Delete(file);
                d.Refresh(str);
            }
        }
    }
}
