using System;
using System.Runtime.Serialization;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// Refund order record. RefundFee is a double, while the condition subclass uses decimal for
    /// Amount.
    /// </summary>
    [DataContract]
    public class RefundOrderModel:ResultData
    {
        /// <summary>
        /// 账户ID
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// 退款单号
        /// </summary>
        [DataMember]
       public  string RefundNo { get; set; }

        /// <summary>
        /// 退款批号
        /// </summary>
        [DataMember]
        public string RefundId { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember]
        public string OrderNo { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        [DataMember]
        public double RefundFee { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public OrderStatus Status { get; set; }

        /// <summary>
        /// 成功时间
        /// </summary>
        [DataMember]
        public string SuccessTtime { get; set; }

        /// <summary>
        /// 退款结果代码
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// 退款结果信息
        /// </summary>
        [DataMember]
        public string Msg { get; set; }


        /// <summary>
        /// 操作人员ID
        /// </summary>
        [DataMember]
        public int SUserID { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        [DataMember]
        public DateTime SDateTime { get; set; }

        /// <summary>
        /// 资源日期
        /// </summary>
        [DataMember]
        public DateTime RDateTime { get; set; }
    }

    /// <summary>
    /// Query filter for refunds. RefundTimeStart and RefundTimeEnd bound the refund time, and
    /// PayType narrows by payment method.
    /// </summary>
    [DataContract]
    public class RefundOrderConditionModel : RefundOrderModel
    {
        /// <summary>
        /// Amount is an extra decimal field separate from the inherited RefundFee.
        /// </summary>
        [DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// 账户ID
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// 账户
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }

        /// <summary>
        /// 停车卡条码
        /// </summary>
        [DataMember]
        public string BarCode { get; set; }

        /// <summary>
        /// 入路段时间
        /// </summary>
        [DataMember]
        public DateTime InDate { get; set; }

        /// <summary>
        /// 出路段时间
        /// </summary>
        [DataMember]
        public DateTime OutDate { get; set; }

        /// <summary>
        /// 计费开始时间
        /// </summary>
        [DataMember]
        public DateTime ChargeStartTime { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember]
        public PayType PayType { get; set; }

        /// <summary>
        /// 退款开始时间
        /// </summary>
        [DataMember]
        public DateTime RefundTimeStart { get; set; }

        /// <summary>
        /// 退款结束时间
        /// </summary>
        [DataMember]
        public DateTime RefundTimeEnd { get; set; }
    }
}
