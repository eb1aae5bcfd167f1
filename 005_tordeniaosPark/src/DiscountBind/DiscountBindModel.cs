using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.DiscountBind
{
    /// <summary>
    /// <remarks>
    /// 车辆折扣绑定实体模型
    /// </remarks>
    /// </summary>
    public partial class DiscountBindModel
    {
        #region 成员变量

        /// <summary>
        /// <remarks>
        /// 车场编号
        /// </remarks>
        /// </summary>
        private string fParkingCode;

        /// <summary>
        /// <remarks>
        /// 折扣类型ID
        /// </remarks>
        /// </summary>
        private int fDiscountID;

        /// <summary>
        /// <remarks>
        /// 业务ID
        /// </remarks>
        /// </summary>
        private int fBusinessID;

        /// <summary>
        /// <remarks>
        /// 车牌号码:支持DFS模糊匹配
        /// </remarks>
        /// </summary>
        private string fPlateNo;

        /// <summary>
        /// <remarks>
        /// 使用次数-1为无限
        /// </remarks>
        /// </summary>
        private int fCount;

        /// <summary>
        /// <remarks>
        /// 有效期：业务自己定义
        /// </remarks>
        /// </summary>
        private DateTime fValidTime;

        /// <summary>
        /// <remarks>
        /// 优惠券编码
        /// </remarks>
        /// </summary>
        private string fDiscountCode;

        /// <summary>
        /// <remarks>
        /// 优惠券名称
        /// </remarks>
        /// </summary>
        private string fDiscountName;

        /// <summary>
        /// <remarks>
        /// 折扣方式：1：折扣 2:固定金额
        /// </remarks>
        /// </summary>
        private int fDiscountTypeID;

        /// <summary>
        /// <remarks>
        /// 介质类型ID
        /// </remarks>
        /// </summary>
        private int fMedium;

        /// <summary>
        /// <remarks>
        /// 折扣内容
        /// </remarks>
        /// </summary>
        private string fDiscountContent;

        /// <summary>
        /// <remarks>
        /// 备注
        /// </remarks>
        /// </summary>
        private string fRemark;

        /// <summary>
        /// <remarks>
        /// 接收到时间
        /// </remarks>
        /// </summary>
        private DateTime fRecvTime;

        #endregion 成员变量

        #region 属性

        /// <summary>
        /// <remarks>
        /// 车场编号
        /// </remarks>
        /// </summary>
        [DataMember]
        public string ParkingCode
        {
            // Returns the stored value as set; no trimming or validation is applied anywhere in
            // this model.
            get { return fParkingCode; }
            set { fParkingCode = value; }
        }

        /// <summary>
        /// <remarks>
        /// 折扣类型ID
        /// </remarks>
        /// </summary>
        [DataMember]
        public int DiscountID
        {
            get { return fDiscountID; }
            set { fDiscountID = value; }
        }

        /// <summary>
        /// <remarks>
        /// 业务ID
        /// </remarks>
        /// </summary>
        [DataMember]
        public int BusinessID
        {
            get { return fBusinessID; }
            set { fBusinessID = value; }
        }

        /// <summary>
        /// <remarks>
        /// 车牌号码:支持DFS模糊匹配
        /// </remarks>
        /// </summary>
        [DataMember]
        public string PlateNo
        {
            // The plate is stored exactly as given; any fuzzy matching has to happen where
            // bindings are looked up, since this property does no normalisation.
            get { return fPlateNo; }
            set { fPlateNo = value; }
        }

        /// <summary>
        /// <remarks>
        /// 使用次数-1为无限
        /// </remarks>
        /// </summary>
        [DataMember]
        public int Count
        {
            // Per the field comment, -1 means unlimited uses; any code that decrements the count
            // must test for -1 first, or an unlimited binding would turn into a limited one.
            get { return fCount; }
            set { fCount = value; }
        }

        /// <summary>
        /// <remarks>
        /// 有效期：业务自己定义
        /// </remarks>
        /// </summary>
        [DataMember]
        public DateTime ValidTime
        {
            // DateTime is a value type, so an unset ValidTime is DateTime.MinValue rather than
            // null; callers that treat MinValue as "no expiry" depend on this.
            get { return fValidTime; }
            set { fValidTime = value; }
        }

        /// <summary>
        /// <remarks>
        /// 优惠券编码
        /// </remarks>
        /// </summary>
        [DataMember]
        public string DiscountCode
        {
            get { return fDiscountCode; }
            set { fDiscountCode = value; }
        }

        /// <summary>
        /// <remarks>
        /// 优惠券名称
        /// </remarks>
        /// </summary>
        [DataMember]
        public string DiscountName
        {
            get { return fDiscountName; }
            set { fDiscountName = value; }
        }

        /// <summary>
        /// <remarks>
        /// 折扣方式：1：折扣 2:固定金额
        /// </remarks>
        /// </summary>
        [DataMember]
        public int DiscountTypeID
        {
            // Per the field comment, 1 is a percentage discount and 2 a fixed amount; the setter
            // accepts any int, so other values must be rejected by callers.
            get { return fDiscountTypeID; }
            set { fDiscountTypeID = value; }
        }

        /// <summary>
        /// <remarks>
        /// 介质类型ID
        /// </remarks>
        /// </summary>
        [DataMember]
        public int Medium
        {
            get { return fMedium; }
            set { fMedium = value; }
        }

        /// <summary>
        /// <remarks>
        /// 折扣内容
        /// </remarks>
        /// </summary>
        [DataMember]
        public string DiscountContent
        {
            // Kept as a string so that one field can hold either a rate or an amount, depending on
            // DiscountTypeID.
            get { return fDiscountContent; }
            set { fDiscountContent = value; }
        }

        /// <summary>
        /// <remarks>
        /// 备注
        /// </remarks>
        /// </summary>
        [DataMember]
        public string Remark
        {
            get { return fRemark; }
            set { fRemark = value; }
        }

        /// <summary>
        /// <remarks>
        /// 接收到时间
        /// </remarks>
        /// </summary>
        [DataMember]
        public DateTime RecvTime
        {
            // Like ValidTime this is non-nullable, so an unset receive time reads as
            // DateTime.MinValue.
            get { return fRecvTime; }
            set { fRecvTime = value; }
        }

        #endregion 属性
    }
}
