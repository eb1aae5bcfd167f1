/*
 * One order record from a parking pay query, reached through UmsParkingPayQueryResponse.Data. Each
 * value sits in a private backing field behind a property that carries the wire name. Two members
 * hold nested objects: Reserved reuses the pay notify request's reserved type, and ExtraInfo holds
 * a UmsParkingPayQueryResponseExt.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 订单查询响应数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingPayQueryResponseData
    {
        /// <summary>
        /// The property name differs from the wire name: this value is read and written as orderId.
        /// </summary>
        private string OutTradeNo_value;
        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OutTradeNo
        {
            set { this.OutTradeNo_value = value; }
            get { return this.OutTradeNo_value; }
        }

        private string UpOrderId_value;
        /// <summary>
        /// 银联下发的内部订单号
        /// </summary>
        [DataMember(Name = "upOrderId")]
        public string UpOrderId
        {
            set { this.UpOrderId_value = value; }
            get { return this.UpOrderId_value; }
        }

        /// <summary>
        /// Integer amount; if payAmount is absent, the backing field keeps its default of 0.
        /// </summary>
        private int PayAmount_value;
        /// <summary>
        /// 订单金额
        /// </summary>
        [DataMember(Name = "payAmount")]
        public int PayAmount
        {
            set { this.PayAmount_value = value; }
            get { return this.PayAmount_value; }
        }

        private string OrderDate_value;
        /// <summary>
        /// 订单时间
        /// </summary>
        [DataMember(Name = "orderDate")]
        public string OrderDate
        {
            set { this.OrderDate_value = value; }
            get { return this.OrderDate_value; }
        }

        /// <summary>
        /// Status arrives as an integer code, and none of the listed codes is 0, so a value of 0
        /// means payStatus was missing.
        /// </summary>
        private int PayStatus_value;
        /// <summary>
        /// 支付状态
        ///   1：初始 
        ///   2：支付中 
        ///   3：支付失败 
        ///   4：支付成功 
        ///   5：撤销中（挂起） 
        ///   6：已撤销 
        ///   7：冲正中 
        ///   8：已冲正 
        ///   10：支付关闭 
        /// </summary>
        [DataMember(Name = "payStatus")]
        public int PayStatus
        {
            set { this.PayStatus_value = value; }
            get { return this.PayStatus_value; }
        }

        /// <summary>
        /// This is the same type as in the pay notify request, so both messages share one reserved
        /// shape.
        /// </summary>
        private UmsParkingPayNotifyRequestDataReserved Reserved_value;
        /// <summary>
        /// 保留字段
        /// </summary>
        [DataMember(Name = "reserved")]
        public UmsParkingPayNotifyRequestDataReserved Reserved
        {
            set { this.Reserved_value = value; }
            get { return this.Reserved_value; }
        }

        private UmsParkingPayQueryResponseExt ExtraInfo_value;
        /// <summary>
        /// 扩展信息
        /// </summary>
        [DataMember(Name = "extraInfo")]
        public UmsParkingPayQueryResponseExt ExtraInfo
        {
            set { this.ExtraInfo_value = value; }
            get { return this.ExtraInfo_value; }
        }
    }
}
