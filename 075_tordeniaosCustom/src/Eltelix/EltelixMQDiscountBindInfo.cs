using System;
using System.Runtime.Serialization;
using tordenia.os.Park.DiscountBind;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// Incoming voucher binding for a plate, which ToModel turns into the internal
    /// DiscountBindModel.
    /// </summary>
    [Serializable]
    [DataContract]
    public class  EltelixMQDiscountBindInfo
    {
        /// <summary>
        /// ACSS车场ID
        /// </summary>
        [DataMember]
        public string parkingCode { get; set; }
        /// <summary>
        /// 是	第三方优惠券ID
        /// </summary>
        [DataMember]
        public int discountID { get; set; }
        /// <summary>
        /// 是	第三方业务ID
        /// </summary>
        [DataMember]
        public int businessID { get; set; }
        /// <summary>
        /// 是	车牌号 不带车牌颜色
        /// </summary>
        [DataMember]
        public string plateNo { get; set; }
        /// <summary>
        /// 是	可用次数（数量）
        /// </summary>
        [DataMember]
        public int count { get; set; }
        /// <summary>
        /// 是	有效期（ yyyy-MM-dd HH:mm:ss ）
        /// </summary>
        [DataMember]
        public string validTime { get; set; }
        /// <summary>
        /// 是	优惠券内码
        /// </summary>
        [DataMember]
        public string discountCode { get; set; }
        /// <summary>
        /// 是	优惠券名称
        /// </summary>
        [DataMember]
        public string discountName { get; set; }
        /// <summary>
        /// 是	优惠券类型
        /// </summary>
        [DataMember]
        public int discountTypeID { get; set; }
        /// <summary>
        /// 是	媒介（类型为现金的必填，卡券类型媒介
        /// </summary>
        [DataMember]
        public int medium { get; set; }
        /// <summary>
        /// 是	多来源值，用逗号隔开(用券数|累计金额)
        /// </summary>
        [DataMember]
        public string discountContent { get; set; }

        /// <summary>
        /// remark has no DataMember, so the serializer never fills or writes it and ToModel copies
        /// whatever was set in code.
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// Builds a fresh model with a one-to-one field copy, with validTime as the only
        /// conversion.
        /// </summary>
        public DiscountBindModel ToModel()
        {
            // Convert.ToDateTime returns DateTime.MinValue for a null validTime and throws
            // FormatException for text it cannot parse, so a bad date fails the whole conversion
            // rather than a single field.
            return new DiscountBindModel
            {
                ParkingCode = this.parkingCode,
                DiscountID = this.discountID,
                BusinessID = this.businessID,
                PlateNo = this.plateNo,
                Count = this.count,
                ValidTime = Convert.ToDateTime(this.validTime),
                DiscountCode = this.discountCode,
                DiscountName = this.discountName,
                DiscountTypeID = this.discountTypeID,
                Medium = this.medium,
                DiscountContent = this.discountContent,
                Remark = this.remark
            };
        }
    }
}
