using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.Park.Order;

namespace tordenia.os.CATone.DodgingToll
{
    /// <summary>
    /// Doubles as the query condition for GetDodgingTolls: the InTime and OutTime start/end members
    /// carry the filter range, while the other members carry a record's data.
    /// </summary>
    [DataContract]
    public class DodgingTollModel : ResultData
    {
        /// <summary>
        /// 车场ID
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// 记录号
        /// </summary>
        [DataMember]
        public int AutoID { get; set; }

        /// <summary>
        /// 车辆卡ID
        /// </summary>
        [DataMember]
        public long CardInOutId { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember]
        public string CardNo { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember]
        public string LicensePlate { get; set; }

        /// <summary>
        /// 入场日期
        /// </summary>
        [DataMember]
        public DateTime InDateTime { get; set; }

        /// <summary>
        /// 出场日期
        /// </summary>
        [DataMember]
        public DateTime OutDateTime { get; set; }

        /// <summary>
        /// 入场时抓拍照片
        /// </summary>
        [DataMember]
        public string Photo_In { get; set; }

        /// <summary>
        /// 出场抓拍
        /// </summary>
        [DataMember]
        public string Photo_Out { get; set; }

        /// <summary>
        /// 入场设备编号
        /// </summary>
        [DataMember]
        public string InControllerNo { get; set; }

        /// <summary>
        /// 出场设备编号
        /// </summary>
        [DataMember]
        public string OutControllerNo { get; set; }

        /// <summary>
        /// 停车时长（分钟）
        /// </summary>
        [DataMember]
        public int ParkTime { get; set; }

        /// <summary>
        /// 应 收 金 额
        /// </summary>
        [DataMember]
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 已付金额
        /// </summary>
        [DataMember]
        public decimal PaidAmount { get; set; }

        /// <summary>
        /// 逃 费 金 额
        /// </summary>
        [DataMember]
        public decimal DodgingTollAmount { get; set; }

        /// <summary>
        /// 逃 费 状 态
        /// </summary>
        [DataMember]
        public int PayStatus { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember]
        public string PayOrder { get; set; }

        /// <summary>
        /// 付款金额
        /// </summary>
        [DataMember]
        public decimal PayAmount { get; set; }

        /// <summary>
        /// 交费日期
        /// </summary>
        [DataMember]
        public DateTime PayDateTime { get; set; }

        /// <summary>
        /// 付款类型
        /// </summary>
        [DataMember]
        public PayType PayType { get; set; }

        /// <summary>
        /// 入场时间始
        /// </summary>
        [DataMember]
        public DateTime InTimeStart { get; set; }
            
        /// <summary>
        /// 入场时间止
        /// </summary>
        [DataMember]
        public DateTime InTimeEnd { get; set; }

        /// <summary>
        /// 出场时间始
        /// </summary>
        [DataMember]
        public DateTime OutTimeStart { get; set; }

        /// <summary>
        /// 出场时间止
        /// </summary>
        [DataMember]
        public DateTime OutTimeEnd { get; set; }

        /// <summary>
        /// 转化为订单实体
        /// </summary>
        /// <returns></returns>
        public OrderModel ToOrderModel()
        {
            // Both Receivable and Amount take DodgingTollAmount, so the order is built as if the
            // unpaid amount is settled in full; TotalAmount and PaidAmount are not carried over.
            // BarCode and LicensePlate both receive the plate, and the order number comes from
            // PayOrder, so PayOrder and PayType should be set before converting.
            return new OrderModel()
            {
                OrderNo = PayOrder, // 订单编号
                BarCode = LicensePlate, //条码号
                CardInId = CardInOutId, // 卡编号
                PayType = PayType, // 付费类型
                Receivable = Convert.ToDecimal(DodgingTollAmount), //应付金额
                Amount = Convert.ToDecimal(DodgingTollAmount), //已交金额
                InDate = InDateTime, //入场时间
                OutDate = OutDateTime, // 出场时间
                LicensePlate = LicensePlate, //车牌
                AreaID = AreaID, //车场
            };
        }
    }
}
