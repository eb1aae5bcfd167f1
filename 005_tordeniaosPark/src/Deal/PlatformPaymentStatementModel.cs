/*
 * Holds one row that sets a platform order beside the local payment recorded for it and the
 * parking stay that payment covered. Each side has its order number, amount, pay type and time,
 * and the row adds the plate, entry record, in and out times, duration, fee and remark. Both
 * amounts are in fen held as decimal, so 1250 stands for 12.50 yuan, and no scaling happens in
 * this class. It extends ResultData, whose members travel with these.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;


namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// Under DataContract only members marked DataMember are serialized, and every member here is
    /// marked. ParkTime's IsRequired = false equals the default, so a message lacking it
    /// deserializes with ParkTime left at 0.
    /// </summary>
    [DataContract]
    public class PlatformPaymentStatementModel : ResultData
    {
        /// <summary>
        /// 充值流水表自动编号
        /// </summary>
        [DataMember]
        public Int64 AutoID { get; set; }

        /// <summary>
        /// 商家编号
        /// </summary>
        [DataMember]
        public string BussinessID { get; set; }

        /// <summary>
        /// 口碑订单编号
        /// </summary>
        [DataMember]
        public string OrderNo { get; set; }

        ///<summary>
        ///订单总金额（订单金额：分）
        ///</summary>
        [DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember]
        public int PayType { get; set; }

        ///<summary>
        ///支付时间
        ///</summary>
        [DataMember]
        public DateTime ChargeTime { get; set; }

        ///<summary>
        ///本地缴费流水号
        ///</summary>
        [DataMember]
        public string LocalOrderNo { get; set; }


        ///<summary>
        ///交易金额（订单金额：分）
        ///</summary>
        [DataMember]
        public decimal LocalAmount { get; set; }

        /// <summary>
        /// 本地支付方式
        /// </summary>
        [DataMember]
        public int LocalPayType { get; set; }

        ///<summary>
        ///本地是交费时间
        ///</summary>
        [DataMember]
        public DateTime LocalChargeTime { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember]
        public string LicensePlate { get; set; }

        /// <summary>
        /// 入场记录编号
        /// </summary>
        [DataMember]
        public Int64 CardInId { get; set; }
        /// <summary>
        /// 停车开始具体时间
        /// </summary>
        [DataMember]
        public DateTime InDate { get; set; }

        /// <summary>
        /// 停车结束具体时间
        /// </summary>
        [DataMember]
        public DateTime OutDate { get; set; }


        /// <summary>
        /// 停车用时
        /// </summary>
        [DataMember(IsRequired = false)]
        public Int64 ParkTime { get; set; }

        /// <summary>
        /// 费用
        /// </summary>
        [DataMember]
        public decimal Aeceivable { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

    }
}
