/*
 * A serializable record for one encryption-lock entry tied to an area: hardware serial number,
 * validity flag, expiry date, the mobile to notify and reminder timing, plus audit fields. It also
 * carries an area name and two nullable date ranges used as search bounds, so the same type can
 * act both as a stored row and as a query condition. The range bounds use EmitDefaultValue =
 * false, so an unset bound is left out of serialized output rather than sent as null. Every
 * property is a plain get/set over its field with no checks.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.DogInfo
{
    [DataContract]
    public class DogInfoModel : ResultData
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        private long autoID;
        /// <summary>
        /// 泊位图ID
        /// </summary>
        private int areaID;
        /// <summary>
        /// 加密锁硬件序列号
        /// </summary>
        private string hardSerialNumber;
        /// <summary>
        /// 有效性
        /// </summary>
        private bool pValid;
        /// <summary>
        /// 到期时间
        /// </summary>
        private DateTime pExpiryDate;
        /// <summary>
        /// 通知手机
        /// </summary>
        private string noticeMobile;
        /// <summary>
        /// 提前提醒天数
        /// </summary>
        private int reminderTime;
        /// <summary>
        /// 提醒天数间隔
        /// </summary>
        private int reminderInterval;
        /// <summary>
        /// 备注/说明
        /// </summary>
        private string remark;
        /// <summary>
        /// 创建操作员
        /// </summary>
        private int createOperID;
        /// <summary>
        /// 创建日期
        /// </summary>
        private DateTime createDate;
        /// <summary>
        /// 最后修改操作员
        /// </summary>
        private int updateOperID;
        /// <summary>
        /// 最后更新日期
        /// </summary>
        private DateTime updateDate;
        /// <summary>
        /// 找有效期开始
        /// </summary>
        private DateTime? pExpiryDateStart;
        /// <summary>
        /// 找有效期截止
        /// </summary>
        private DateTime? pExpiryDateEnd;
        /// <summary>
        /// 泊位图名称
        /// </summary>
        private string areaName;

        /// <summary>
        /// Start of the creation-date search range; null means no lower bound.
        /// </summary>
        private DateTime? createDateStart;
        /// <summary>
        /// 开通日期截止
        /// </summary>
        private DateTime? createDateEnd;

        /// <summary>
        /// AutoID is a long while AreaID is an int, so code that copies ids between this type and
        /// int-based models must convert explicitly.
        /// </summary>
        [DataMember]
        public long AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }
        [DataMember]
        public int AreaID
        {
            get { return areaID; }
            set { areaID = value; }
        }
        [DataMember]
        public string HardSerialNumber
        {
            get { return hardSerialNumber; }
            set { hardSerialNumber = value; }
        }
        /// <summary>
        /// A bool defaults to false, so a newly built object reads as not valid until the flag is
        /// set.
        /// </summary>
        [DataMember]
        public bool PValid
        {
            get { return pValid; }
            set { pValid = value; }
        }
        /// <summary>
        /// Not nullable, so an unset expiry is DateTime.MinValue and is always serialized; the
        /// nullable range fields below handle the "no value" case instead.
        /// </summary>
        [DataMember]
        public DateTime PExpiryDate
        {
            get { return pExpiryDate; }
            set { pExpiryDate = value; }
        }
        [DataMember]
        public string NoticeMobile
        {
            get { return noticeMobile; }
            set { noticeMobile = value; }
        }
        /// <summary>
        /// Both reminder values are ints defaulting to 0 when unset, and no range is enforced here.
        /// </summary>
        [DataMember]
        public int ReminderTime
        {
            get { return reminderTime; }
            set { reminderTime = value; }
        }
        [DataMember]
        public int ReminderInterval
        {
            get { return reminderInterval; }
            set { reminderInterval = value; }
        }
        [DataMember]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        [DataMember]
        public int CreateOperID
        {
            get { return createOperID; }
            set { createOperID = value; }
        }
        [DataMember]
        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }
        [DataMember]
        public int UpdateOperID
        {
            get { return updateOperID; }
            set { updateOperID = value; }
        }
        [DataMember]
        public DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }
        /// <summary>
        /// 泊位图有效期起始
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? PExpiryDateStart
        {
            get { return pExpiryDateStart; }
            set { pExpiryDateStart = value; }
        }
        /// <summary>
        /// 泊位图有效期截止
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? PExpiryDateEnd
        {
            get { return pExpiryDateEnd; }
            set { pExpiryDateEnd = value; }
        }
        /// <summary>
        /// Unlike the range bounds, AreaName is always emitted, even when it is null.
        /// </summary>
        [DataMember]
        public string AreaName
        {
            get { return areaName; }
            set { areaName = value; }
        }

        /// <summary>
        /// 开通日期起始
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? CreateDateStart
        {
            get { return createDateStart; }
            set { createDateStart = value; }
        }
        /// <summary>
        /// 开通日期截止
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? CreateDateEnd
        {
            get { return createDateEnd; }
            set { createDateEnd = value; }
        }
    }
}
