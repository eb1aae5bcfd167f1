/*
 * Extension details carried in a pay-query record's ExtraInfo: transaction and trace identifiers,
 * settlement amount, currency and date, and a plate number. Every value sits in a private backing
 * field behind a property. Each contract member name is the camelCase form of its property name,
 * and because the names are set explicitly, renaming a property leaves the wire format unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 扩展信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingPayQueryResponseExt
    {
        /// <summary>
        /// Read from queryId; stays null when the member is absent.
        /// </summary>
        private string QueryId_value;
        /// <summary>
        /// 交易ID
        /// </summary>
        [DataMember(Name = "queryId")]
        public string QueryId
        {
            set { this.QueryId_value = value; }
            get { return this.QueryId_value; }
        }

        private string TraceNo_value;
        /// <summary>
        /// 系统跟踪号
        /// </summary>
        [DataMember(Name = "traceNo")]
        public string TraceNo
        {
            set { this.TraceNo_value = value; }
            get { return this.TraceNo_value; }
        }

        /// <summary>
        /// Held as an int, so a non-numeric traceTime cannot be stored here; a missing one leaves
        /// 0.
        /// </summary>
        private int TraceTime_value;
        /// <summary>
        /// 交易请求日期时间
        /// </summary>
        [DataMember(Name = "traceTime")]
        public int TraceTime
        {
            set { this.TraceTime_value = value; }
            get { return this.TraceTime_value; }
        }

        private string ReqReserved_value;
        /// <summary>
        /// 消费方 自定义域
        /// </summary>
        [DataMember(Name = "reqReserved")]
        public string ReqReserved
        {
            set { this.ReqReserved_value = value; }
            get { return this.ReqReserved_value; }
        }

        /// <summary>
        /// The amount stays a string and is not parsed during deserialization, so callers convert
        /// it themselves.
        /// </summary>
        private string SettleAmt_value;
        /// <summary>
        /// 清算金额
        /// </summary>
        [DataMember(Name = "settleAmt")]
        public string SettleAmt
        {
            set { this.SettleAmt_value = value; }
            get { return this.SettleAmt_value; }
        }

        private string SettleCurrencyCode_value;
        /// <summary>
        /// 清算币种
        /// </summary>
        [DataMember(Name = "settleCurrencyCode")]
        public string SettleCurrencyCode
        {
            set { this.SettleCurrencyCode_value = value; }
            get { return this.SettleCurrencyCode_value; }
        }

        private string SettleDate_value;
        /// <summary>
        /// 清算日期
        /// </summary>
        [DataMember(Name = "settleDate")]
        public string SettleDate
        {
            set { this.SettleDate_value = value; }
            get { return this.SettleDate_value; }
        }

        /// <summary>
        /// Unlike the other members, this one has no summary; it maps to plateNumber and stays null
        /// when absent.
        /// </summary>
        private string PlateNumber_value;
        [DataMember(Name = "plateNumber")]
        public string PlateNumber
        {
            set { this.PlateNumber_value = value; }
            get { return this.PlateNumber_value; }
        }
    }
}
