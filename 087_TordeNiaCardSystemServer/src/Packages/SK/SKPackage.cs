/*
 * Base for SK JSON packages. It maps cmd, cmd_reply and cmd_reply_id, keeps the reply id and
 * PackageKeyValue in step, and produces its bytes through SKLocalPack.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    [Serializable]
    [DataContract]
    public class SKPackage : Package
    {
        #region 构造方法
        /// <summary>
        /// Data starts as an empty array rather than null.
        /// </summary>
        public SKPackage() : base() { this.Data = new byte[0]; }
        #endregion


        #region 公共字段
        [DataMember(Name = "cmd")]
        public override ushort Command { get; set; }

        [DataMember(Name = "cmd_reply")]
        public byte CommandReply { get; set; }

        private long _cmdReplyId = 0;

        [DataMember(Name = "cmd_reply_id")]
        public long CommandReplyID
        {
            get { return _cmdReplyId; }
            set
            {
                _cmdReplyId = value;
                // The key mirrors the id as decimal text, so 42 becomes "42".
                PackageKeyValue = value.ToString();
            }
        }
        #endregion

        #region 方法
        public override T Create<T>()
        {
            // Copies by JSON round trip, so only data members reach the new T.
            var jsonstr = JsonUtil.JsonSerializeWithFormat(this);
            return JsonUtil.JsonDeserializeWithFormat<T>(jsonstr);
        }

        public override string ToString()
        {
            return JsonUtil.JsonSerializeWithFormat(this);
        }

        public virtual string ToDesc()
        {
            return this.ToString();
        }

        public override byte[] GetPackageBytes()
        {
            // Packing assigns a CommandReplyID when it is 0, so this call can change this package.
            var pack = new SKLocalPack();
            byte[] packageBytes = pack.Pack(this);
            return packageBytes;
        }
        #endregion
    }
}
