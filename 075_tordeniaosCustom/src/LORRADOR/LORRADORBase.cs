/*
 * Base for packages in this protocol: on top of Package it adds Ver and Osn, written as the XML
 * attributes Ver and Osn, and a helper that frames a body between a start byte and an end byte.
 * The two-argument constructor also gives each new package a fresh sequence number, and ToXml
 * serializes the whole object through ObjectFactory.XmlSerialize.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;
using System.Xml.Serialization;

namespace tordenia.os.Custom.LORRADOR
{
    /// <summary>
    /// 三河互哺基类
    /// </summary>
    public abstract class LORRADORBase : Package
    {
        private string ver;

        /// <summary>
        /// 协议版本
        /// </summary>
        [XmlAttribute("Ver")]
        public string Ver { get => ver;
            set => ver = value;
        }

        private string osn;
        /// <summary>
        /// 序列号
        /// </summary>
        [XmlAttribute("Osn")]
        public string Osn { get => osn;
            set => osn = value;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public LORRADORBase()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ver"></param>
        /// <param name="osn"></param>
        public LORRADORBase(string ver, string osn)
        {
            this.Ver = ver;
            this.Osn = osn;
            // Only this constructor draws a sequence number. The parameterless one, which XML
            // deserialization uses, does not touch Version.
            this.Version = PackageUtil.NewSeqNo();
        }  

        /// <summary>
        /// 加包
        /// </summary>
        /// <param name="bodyBytes"></param>
        /// <returns></returns>
        public byte[] FormatDataPackage(byte[] bodyBytes)
        {
            // The result is one byte longer at each end. A 5-byte body becomes 7 bytes, with 0x02
            // at index 0, the body at 1 to 5 and 0x03 at 6. An empty body gives just the two
            // marker bytes, and a null body throws.
            byte[] temp = new byte[bodyBytes.Length + 2];
            Array.Copy(bodyBytes, 0, temp, 1, bodyBytes.Length);
            temp[0] = 0x02;
            temp[temp.Length - 1] = 0x03;
            return temp;
        }

        public override string ToXml()
        {
            return ObjectFactory.XmlSerialize(this);
        }

        public override void SetBody(byte[] body)
        {
        }

        protected override byte[] PackBody()
        {
            // Returns null. ParkReq builds its bytes in its own Pack override and does not call
            // this.
            return null;
        }
    }
}
