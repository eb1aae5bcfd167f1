/*
 * Base for request packages that are sent as JSON. A subclass supplies PackJson, and Pack frames
 * that text with a 5-byte header holding the body length and an encryption flag. Sequence number,
 * business code, unique ID and a common request header are declared as named data members. Code,
 * Uid and CommRequest are marked to be omitted when they hold default values.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Runtime.Serialization;

using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync
{
    /// <summary>
    ///     客户端请求包
    ///     系统间其他业务请求包必须继承此类
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class DortaviaClientReqPackage : ClientReqPackage
    {
        /// <summary>
        /// 流水号
        /// </summary>
        private int seqNo;
        /// <summary>
        /// 业务编号
        /// </summary>
        private string code;
        private string uid;
        private PackageHeadCommRequest commRequest;

        /// <summary>
        /// 流水号
        /// </summary>
        [DataMember(Name = "seqno")]
        public int SeqNo
        {
            get { return seqNo; }
            set { seqNo = value; }
        }

        /// <summary>
        /// 业务编号
        /// </summary>
        [DataMember(Name = "code", EmitDefaultValue = false)]
        public virtual string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// 唯一标识码
        /// </summary>
        [DataMember(Name = "uid", EmitDefaultValue = false)]
        public string Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        /// <summary>
        /// 通用请求字段
        /// </summary>
        [DataMember(Name = "commRequest", EmitDefaultValue = false)]
        public virtual PackageHeadCommRequest CommRequest
        {
            get { return commRequest; }
            set { commRequest = value; }
        }

        /// <summary>
        ///     打包方法：包头（4字节包体长度 + 1字节加密标志）+ JSON包体
        /// </summary>
        /// <returns>打包结果</returns>
        public override byte[] Pack()
        {
            // Data is laid out with bytes 0–3 holding the body length, byte 4 the flag, and the
            // UTF-8 JSON from byte 5 on. Example: a 100-byte body gives a 105-byte array. Length
            // is 100 when PackageConfig.Header.LengthIsBodyLength is set and 105 otherwise, while
            // the four header bytes encode 100 either way.
            int headerLength = 5; //包头固定长度5
            string jsonData = PackJson();
            // The length counts UTF-8 bytes, not characters, so multibyte text makes the body
            // longer than the JSON string's character count.
            byte[] body = Encoding.UTF8.GetBytes(jsonData);
            Logger.GetRoot().Debug("打包报文（JSON）:\r\n"+jsonData);
            int packageTotalLength = headerLength + body.Length;
            Data = new byte[packageTotalLength];
            body.CopyTo(Data, headerLength);
            //包长度等于包体长度
            if (PackageConfig.Header.LengthIsBodyLength)
            {
                Length = body.Length;
            }
            else
            {
                Length = packageTotalLength;
            }
            byte[] messageLength = ExternalBitConverter.GetBytes(body.Length, 4);
            messageLength.CopyTo(Data, 0);
            // Byte 4 is written as 0 on every call, so packages built by this method are never
            // flagged as encrypted.
            Data[4] = 0; // no encrypt 
            return Data;
        }

        /// <summary>
        /// 读取包体内容，将byte[]的包体内容转化为具体的对象
        /// </summary>
        /// <param name="body">包体指令</param>
        public override void SetBody(byte[] body)
        {
            //根据业务需要覆盖
        }

        /// <summary>
        /// 构建包体二进制
        /// </summary>
        /// <returns></returns>
        protected override byte[] PackBody()
        {
            //根据业务需要覆盖
            return null;
        }

        /// <summary>
        /// 包体内容json化
        /// </summary>
        /// <returns></returns>
        protected abstract String PackJson();
    }
}
