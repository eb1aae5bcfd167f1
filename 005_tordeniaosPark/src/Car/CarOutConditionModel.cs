using System;
using System.Runtime.Serialization;

using tordenia.os.Pub;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 车辆出场Model对象
    /// </summary>
    [DataContract]
    public class CarOutConditionModel : CarOutBase
    {
        /// <summary>
        /// 数据查询时间
        /// </summary>
        [DataMember]
        public DateTime SyncTime { get; set; }

        /// <summary>
        /// 用户No
        /// </summary>
        [DataMember]  
        public string UserNo { get; set; }  
        /// <summary>
        /// 入场开始时间
        /// </summary>
        [DataMember]
        public DateTime InDateStart { get; set; }
        /// <summary>
        /// 入场结束时间
        /// </summary>
        [DataMember]
        public DateTime InDateEnd { get; set; }
        /// <summary>
        /// 出口开始日期
        /// </summary>
        [DataMember]
        public DateTime OutDateStart { get; set; }
        /// <summary>
        /// 出口结束日期
        /// </summary>
        [DataMember]
        public DateTime OutDateEnd { get; set; }
        /// <summary>
        /// 结算类型
        /// </summary>
        [DataMember]
        public int PayType { get; set; }

        /// <summary>
        /// 支付卡号
        /// </summary>
        [DataMember]
        public string PayCardNo { get; set; }

        /// <summary>
        /// 线下缴费凭据编号
        /// </summary>
        [DataMember]
        public string BillCode { get; set; }
        /// <summary>
        /// 交易返回编号
        /// </summary>
        [DataMember]
        public string BillNo { get; set; }
        /// <summary>
        /// 结算人
        /// </summary>
        [DataMember]
        public int Charger { get; set; }
        /// <summary>
        /// 结算日期
        /// </summary>
        [DataMember]
        public DateTime ChargeDate { get; set; }


        /// <summary>
        /// This property and TopCount carry no DataMember attribute, so they are not serialized in
        /// the WCF data contract and stay null on the receiving side. Being nullable lets null mean
        /// that no value was given.
        /// </summary>
        public int? Uploaded { get; set; }

        //总数
        public int? TopCount { get; set; }

    }
}
