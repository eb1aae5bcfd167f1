/*
 * Builds the binary frame for a protocol packet. A subclass supplies the body bytes through
 * PackBody. Pack allocates the frame as header space, then the body, then an optional footer, sets
 * Length and fills the header through PackHead. When the configuration calls for it, Pack then
 * adds a CRC16 footer and an end byte. ToString packs on demand and renders the frame as hex.
 * Every step reads the shared ServerConfig settings at the time of the call.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Communicator.Communicate;

namespace tordenia.os.Communicator.Packages
{
    /// <summary>
    /// 请求包基类
    /// </summary>
    [Serializable]
    public abstract class ReqPackage : Package
    {
        /// <summary>
        /// Each request subclass inherits a fixed true here, so only response packets need their
        /// own IsRequest.
        /// </summary>
        public override bool IsRequest
        {
            get { return true; }
        }
    }

    [Serializable]
    public abstract class ServerReqPackageMq : ReqPackage
    {
        /// <summary>
        /// 响应协议
        /// </summary>
        /// <param name="clientCommunicator">MQ通讯者</param>
        public abstract void Response(ClientCommunicatorMQ clientCommunicator);
        /// <summary>
        /// Requests built from this type are server-originated, so FromClient is fixed to false.
        /// </summary>
        public override bool FromClient
        {
            get { return false; }
        }
    }

    /// <summary>
    /// 协议包基类
    /// </summary>
    [Serializable, DataContract]
    public abstract class Package : PackageHead
    {
        /// <summary>
        /// 协议包是否是请求协议
        /// </summary>
        /// <returns>true：请求协议；false：响应协议</returns>
        public abstract bool IsRequest { get; }

        /// <summary>
        /// 协议包是否是客户端发出的（请求或响应）
        /// </summary>
        /// <returns>true：客户端发出的；false：服务器发出的</returns>
        public abstract bool FromClient { get; }

        /// <summary>
        /// 包体Ojbect转为XML
        /// </summary>
        /// <returns>XML字符串</returns>
        public abstract string ToXml();

        /// <summary>
        /// 获取消息体名称
        /// </summary>
        /// <returns>消息体名称</returns>
        public abstract string GetPackageName();

        /// <summary>
        /// 消息体长度
        /// </summary>
        public int BodyLength
        {
            get
            {
                // When the configured Length field counts only the body, it is returned as is.
                // Otherwise the header size is subtracted: with a 20-byte header and Length 50,
                // the body is 30.
                return ServerConfig.PackageConfig.Header.LengthIsBodyLength ? Length : (Length - PACKAGE_HEAD_LENGTH);
            }
        }

        /// <summary>
        /// 协议包key值，对象id或者版本号，为空时，由子类重写
        /// </summary>
        public virtual string PackageKeyValue
        {
            // Uses ObjectID when the configured key is ObjectID. Otherwise it uses Version as
            // text, with Version 0 yielding an empty string.
            get { return ServerConfig.PackageConfig.PackageKey == PackageKey.ObjectID ? ObjectID : (Version == 0 ? "" : Version.ToString()); }
        }

        private int _Timeout;

        /// <summary>
        /// 超时，单位毫秒
        /// </summary>
        public int Timeout
        {
            get { return _Timeout; }
            set { _Timeout = value; }
        }

        /// <summary>
        /// 分析协议消息一个字节一个字节的打印出来，用与测试人员使用
        /// </summary>
        /// <returns> 每个字节用空格分割 </returns>
        public override string ToString()
        {
            // Packs lazily, which also assigns Data as a side effect, so later calls reuse the
            // same bytes.
            if (this.Data == null || this.Data.Length == 0)
            {
                this.Data = Pack();
            }
            if (this.Data != null && this.Data.Length > 0)
            {
                // BitConverter yields "AA-A5-…"; swapping hyphens for spaces gives "AA A5 …".
                return BitConverter.ToString(this.Data).Replace("-", " ");
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// The order matters. Data must be allocated before PackHead writes into it, and Length
        /// must be set before PackHead encodes it. Example: a 20-byte header, a 10-byte body and a
        /// footer give length 33, and Length becomes 10 if it counts the body only, else 33.
        /// </summary>
        public virtual byte[] Pack()
        {
            byte[] msgBuf = PackBody();
            int length = PACKAGE_HEAD_LENGTH;
            if (msgBuf != null && msgBuf.Length > 0)
            {
                length += msgBuf.Length;
            }
            if (ServerConfig.PackageConfig.Footer.Exist)
            {
                length += PACKAGE_FOOTER_LENGTH;
            }
            Data = new byte[length];
            if (msgBuf != null && msgBuf.Length > 0)
            {
                msgBuf.CopyTo(Data, PACKAGE_HEAD_LENGTH);
            }
            if (ServerConfig.PackageConfig.Header.LengthIsBodyLength)
            {
                Length = msgBuf == null ? 0 : msgBuf.Length;
            }
            else
            {
                Length = length;
            }
            if (ServerConfig.HasPackHead)
            {
                PackHead();
            }
            if (!ServerConfig.PackFlag && ServerConfig.PackageConfig.Footer.Exist)
            {
                // The CRC16 covers every byte before the footer, which is header plus body. It
                // goes into the first two footer bytes, and the final byte holds End.
                Validation = (ushort)CrcUtil.Crc16(Data, length - PackageHead.PACKAGE_FOOTER_LENGTH);
                byte[] vdBuf = ExternalBitConverter.GetBytesWithIsLittleEndian(Validation);
                vdBuf.CopyTo(Data, length - PackageHead.PACKAGE_FOOTER_LENGTH);
                Data[Data.Length - 1] = End;
            }
            // With PackFlag set and a matching config flag, the GB bytes of "#" are written at the
            // frame's last position.
            if (ServerConfig.PackFlag && Config.Get("config.server.flag").Equals("JALRENO"))
            {
                var bty = ExternalBitConverter.GetBytesStrGB("#");
                bty.CopyTo(Data, Data.Length - 1);
            }
            return Data;
        }

        /// <summary>
        /// 打包包体数据
        /// </summary>
        /// <returns>包体数据</returns>
        protected abstract byte[] PackBody();

        /// <summary>
        /// 设置包体数据
        /// </summary>
        /// <param name="body">包体数据</param>
        public abstract void SetBody(byte[] body);

        /// <summary>
        /// This default does nothing and leaves objectId untouched. Only subclasses that override
        /// it fill the id.
        /// </summary>
        public virtual void SetBody(byte[] body, ref string objectId)
        {

        }
    }
}
