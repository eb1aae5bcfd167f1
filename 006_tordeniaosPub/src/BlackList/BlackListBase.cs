/*
 * Serializable data contract that holds the card-level fields of a blacklist entry: card number,
 * identifier and code, a free flag, a numeric blacklist type, and who created the entry and when.
 * Each property is a plain get/set over its own private field with no validation, so null strings
 * and default values (false, 0, DateTime.MinValue) pass through unchanged. Every property carries
 * [DataMember], so all seven take part in data-contract serialization under their property names.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.BlackList
{
    /// <summary>
    /// 黑名单基础信息
    /// </summary>
    [DataContract]
    public class BlackListBase
    {
        private string _CardNo;
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember]
        public string CardNo
        {
            get { return _CardNo; }
            set { _CardNo = value; }
        }

        private string _CardID;
        /// <summary>
        /// 卡标识
        /// </summary>
        [DataMember]
        public string CardID
        {
            get { return _CardID; }
            set { _CardID = value; }
        }

        private string _CardCode;
        /// <summary>
        /// 卡编码
        /// </summary>
        [DataMember]
        public string CardCode
        {
            get { return _CardCode; }
            set { _CardCode = value; }
        }

        private bool _IsFree;
        /// <summary>
        /// 是否免费
        /// </summary>
        [DataMember]
        public bool IsFree
        {
            get { return _IsFree; }
            set { _IsFree = value; }
        }

        /// <summary>
        /// Stored as a raw int, and no range or set of allowed values is enforced here.
        /// </summary>
        private int _BlackType;
        /// <summary>
        /// 黑名单类型
        /// </summary>
        [DataMember]
        public int BlackType
        {
            get { return _BlackType; }
            set { _BlackType = value; }
        }

        private int _CreateOperID;
        /// <summary>
        /// 创建操作员标识
        /// </summary>
        [DataMember]
        public int CreateOperID
        {
            get { return _CreateOperID; }
            set { _CreateOperID = value; }
        }

        /// <summary>
        /// Holds DateTime.MinValue until something assigns it.
        /// </summary>
        private DateTime _CreateDate;
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }
    }
}
