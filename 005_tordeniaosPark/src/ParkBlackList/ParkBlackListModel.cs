/*
 * Carries one blacklist entry as a serializable data contract. It holds the plate number, contact
 * name and phone, type, validity dates, hint id and remark, plus create, modify and delete audit
 * fields. Each property only reads and writes its own private field with no checks, so any value
 * can be set and unset members keep their type's default.
 */
using System;
using System.Runtime.Serialization;
namespace tordenia.os.Park.ParkBlackList
{
    /// <summary>
    /// DataContractSerializer writes only members marked DataMember, which here are the properties
    /// under their own names, not the private fields behind them.
    /// </summary>
    [DataContract]
    public class ParkBlackListModel
    {
        /// <summary>
        /// 主ID
        /// </summary>
        private long autoId;
        /// <summary>
        /// A new instance has AutoId 0 until it is set.
        /// </summary>
        [DataMember]
        public long AutoId
        {
            get { return autoId; }
            set { autoId = value; }
        }

        /// <summary>
        /// 车牌
        /// </summary>
        private string plateNo;
        [DataMember]
        public string PlateNo
        {
            get { return plateNo; }
            set { plateNo = value; }
        }


        /// <summary>
        /// 客户姓名
        /// </summary>
        private string blackListName;
        [DataMember]
        public string BlackListName
        {
            get { return blackListName; }
            set { blackListName = value; }
        }

        /// <summary>
        /// 黑名单电话
        /// </summary>
        private string blackListPhone;
        [DataMember]
        public string BlackListPhone
        {
            get { return blackListPhone; }
            set { blackListPhone = value; }
        }

        /// <summary>
        /// 名单类型
        /// </summary>
        private int blackType;
        /// <summary>
        /// The int values BlackType may take are not defined in this class.
        /// </summary>
        [DataMember]
        public int BlackType
        {
            get { return blackType; }
            set { blackType = value; }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        private DateTime startDateTime;
        /// <summary>
        /// Unset dates keep DateTime.MinValue, and nothing here checks that EndDateTime falls after
        /// StartDateTime.
        /// </summary>
        [DataMember]
        public DateTime StartDateTime
        {
            get { return startDateTime; }
            set { startDateTime = value; }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        private DateTime endDateTime;
        [DataMember]
        public DateTime EndDateTime
        {
            get { return endDateTime; }
            set { endDateTime = value; }
        }

        /// <summary>
        /// 提示Id
        /// </summary>
        private int blackHintId;
        [DataMember]
        public int BlackHintId
        {
            get { return blackHintId; }
            set { blackHintId = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string remark;
        [DataMember]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// 是否删除
        /// </summary>
        private bool isDelete;
        /// <summary>
        /// IsDelete is set on its own; nothing in this class fills DelOperId or DelDateTime when it
        /// becomes true.
        /// </summary>
        [DataMember]
        public bool IsDelete
        {
            get { return isDelete; }
            set { isDelete = value; }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        private int cOperId;
        /// <summary>
        /// Operator ids are plain ints that stay 0 when not set.
        /// </summary>
        [DataMember]
        public int COperId
        {
            get { return cOperId; }
            set { cOperId = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime cDateTime;
        /// <summary>
        /// CDateTime, LmDateTime and DelDateTime are never filled automatically; the caller
        /// supplies each time.
        /// </summary>
        [DataMember]
        public DateTime CDateTime
        {
            get { return cDateTime; }
            set { cDateTime = value; }
        }

        /// <summary>
        /// 修改人
        /// </summary>
        private int lmOperId;
        [DataMember]
        public int LmOperId
        {
            get { return lmOperId; }
            set { lmOperId = value; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime lmDateTime;
        [DataMember]
        public DateTime LmDateTime
        {
            get { return lmDateTime; }
            set { lmDateTime = value; }
        }

        /// <summary>
        /// 删除人
        /// </summary>
        private int delOperId;
        [DataMember]
        public int DelOperId
        {
            get { return delOperId; }
            set { delOperId = value; }
        }

        /// <summary>
        /// 删除时间
        /// </summary>
        private DateTime delDateTime;
        [DataMember]
        public DateTime DelDateTime
        {
            get { return delDateTime; }
            set { delDateTime = value; }
        }
    }
}
