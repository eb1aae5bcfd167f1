/*
 * Base JSON-mapped package for the KS link; DataMember names such as cmd, cmd_reply and
 * cmd_reply_id set the JSON field names. CommandReplyID and FlowNo read and write the same field,
 * and both refresh PackageKeyValue, so setting either one changes the other and the key. Create<T>
 * converts between package types through a JSON round trip. KSExceptionPackage is a response that
 * carries a status byte and a message.
 */
using TordeNia.Common;
using System;
using System.Runtime.Serialization;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages.KS
{
    /// <summary> 
    /// 来自跨门支持的包
    /// </summary>
    [Serializable]
    [DataContract]
    public class KSPackage : Package
    {
        /// <summary>
        /// Backing value for both CommandReplyID and FlowNo.
        /// </summary>
        private ushort _flowNo = 0;


        public KSPackage()
        {
            // Data starts as an empty array, not null.
            Data = new byte[0];//空数据
        }

        /// <summary>
        /// 命令
        /// </summary>
        [DataMember(Name ="cmd")]
        public override ushort Command
        {
            get;
            set;
        }


        /// <summary>
        /// 命令回复。见跨闸通讯协议114-118页
        /// </summary>
        [DataMember(Name = "cmd_reply")]
        public byte CommandReply
        {
            get;
            set;
        }

        /// <summary>
        /// 命令回复流水号对应命令
        /// </summary>
        [DataMember(Name = "cmd_reply_id")]
        public ushort CommandReplyID
        {
            get
            {
                return _flowNo;
            }
            set
            {
                _flowNo = value;
                // The key is the number's decimal text, so 258 gives "258".
                PackageKeyValue = value.ToString();
            }
        }

        /// <summary>
        /// 包标识符
        /// </summary>
        public override ushort FlowNo
        {
            get
            {
                return _flowNo;
            }
            set
            {
                _flowNo = value;
                PackageKeyValue = value.ToString();
            }
        }



        /// <summary>
        /// 序列化为JSON对象
        /// </summary>
        /// <returns></returns>
        public override T Create<T>()
        {
            // T is filled by matching the JSON field names this object writes.
            string message = JsonUtil.JsonSerializeWithFormat(this);
            return JsonUtil.JsonDeserializeWithFormat<T>(message);
        }

        public override Package Clone()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the JSON form of the package.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("command:{0},", Convert.ToString(Command, 16));
            sb.AppendFormat("key:{0}", PackageKeyValue);
            sb.AppendFormat("destAddr:{0}", DestAddr2);
            sb.AppendFormat("data:{0}", BytesToHexString(Data));
            return JsonUtil.JsonSerializeWithFormat(this);
        }

        public virtual string ToDesc()
        {
            return ToString();
        }

        /// <summary>
        /// 获取数据包协议数据，如设备客户端包和体泽包
        /// </summary>
        /// <returns></returns>
        public override byte[] GetPackageBytes()
        {
            // KSLocalPack.Pack returns a one-byte array for every package.
            KSLocalPack pack = new KSLocalPack();
            byte[] packageBytes = pack.Pack(this);
            return packageBytes;
        }
    }

    [System.Serializable]
    public class KSExceptionPackage : KSResPackage
    {
        public KSExceptionPackage(PackageStatus status, string message)
        {
            // The status is stored as its byte value, and the message goes into Topic, which
            // ToString prints alone.
            Status = (byte)status;
            Topic = message;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("message:{0}", Topic);
            return sb.ToString();
        }

    }
}
