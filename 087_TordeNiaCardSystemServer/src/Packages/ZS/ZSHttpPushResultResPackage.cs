/*
 * Answer body for a push, holding code, sequence and message and serialized by data contract. The
 * two-argument form reports code 400, so (7, "bad") gives code 400, sequence 7 and msg "bad".
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    /// <summary>
    /// 中硕推送应答
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSHttpPushResultResPackage
    {
        public ZSHttpPushResultResPackage()
            : base()
        {
            // The default code is 0; the sequence-only form keeps that code and leaves Msg null.
            this.Code = 0;
        }
        public ZSHttpPushResultResPackage(long sequence):this()
        {
            this.Sequence=sequence;
        }

        public ZSHttpPushResultResPackage(long sequence,string msg)
            : this(400, sequence, msg) { }
        public ZSHttpPushResultResPackage(int code, long sequence, string msg)
            : this()
        {
            this.Code = code;
            this.Sequence = sequence;
            this.Msg = msg;
        }

        [DataMember(Name = "code")]
        public int Code { get; set; }
        [DataMember(Name = "sequence")]
        public long Sequence { get; set; }
        [DataMember(Name = "msg")]
        public string Msg { get; set; }

    }
}
