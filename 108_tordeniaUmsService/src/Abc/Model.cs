/*
 * Defines the data contracts for a bill query reply and for a charge notice exchange. The bill
 * query reply carries a list of bills, and each bill holds a list of detail pairs. The charge
 * notice has a request head and body, and the reply to it has its own head and body. Every value
 * is text, including amounts, counts and flags, and each property maps to a camelCase wire name
 * through DataMember. Constructor defaults only apply to instances built in code, because the data
 * contract serializer does not run constructors when it reads a message.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace tordenia.UmsService.Abc
{
    /// <summary>
    /// 获取账单g相应体
    /// </summary>
    [DataContract]
    public class BillQueryRetInfo
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BillQueryRetInfo()
        {
            // The defaults "0" and "1" describe a reply with one bill. TotalBillCount is never
            // derived from Bills, so code that adds or removes bills must keep it in step; for
            // example, appending two bills means setting "2".
            AmtRule = "0";
            TotalBillCount = "1";
            // Starting with an empty list lets callers Add bills without a null check. A
            // deserialized instance skips this constructor, so Bills is null when the message has
            // no "bills" field.
            Bills = new List<Bill>();
        }

        [DataMember(Name = "epayCode")]
        public string EpayCode { get; set; }
        [DataMember(Name = "merchantId")]
        public string MerchantId { get; set; }
        [DataMember(Name = "traceNo")]
        public string TraceNo { get; set; }
        [DataMember(Name = "input1")]
        public string Input1 { get; set; }
        [DataMember(Name = "input2")]
        public string Input2 { get; set; }
        [DataMember(Name = "input3")]
        public string Input3 { get; set; }
        [DataMember(Name = "input4")]
        public string Input4 { get; set; }
        [DataMember(Name = "input5")]
        public string Input5 { get; set; }
        [DataMember(Name = "custName")]
        public string CustName { get; set; }
        [DataMember(Name = "custAddress")]
        public string CustAddress { get; set; }
        [DataMember(Name = "cacheMem")]
        public string CacheMem { get; set; }
        [DataMember(Name = "remark")]
        public string Remark { get; set; }
        [DataMember(Name = "amtRule")]
        public string AmtRule { get; set; }
        [DataMember(Name = "totalBillCount")]
        public string TotalBillCount { get; set; }
        [DataMember(Name = "bills")]
        public List<Bill> Bills { get; set; }

        /// <summary>
        /// Each entry is serialized as one element of the "bills" array. OweAmt, FeeAmt, MinAmt,
        /// MaxAmt and Balance are carried as strings and are never parsed or compared here.
        /// </summary>
        [DataContract]
        public class Bill
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            public Bill()
            {
                // As with Bills, the list is ready for Add in bills built in code but stays null
                // after deserialization when "dscDetails" is absent.
                DscDetails = new List<DescDetail>();
            }

            [DataMember(Name = "billNo")]
            public string BillNo { get; set; }
            [DataMember(Name = "billName")]
            public string BillName { get; set; }
            [DataMember(Name = "oweAmt")]
            public string OweAmt { get; set; }
            [DataMember(Name = "feeAmt")]
            public string FeeAmt { get; set; }
            [DataMember(Name = "minAmt")]
            public string MinAmt { get; set; }
            [DataMember(Name = "maxAmt")]
            public string MaxAmt { get; set; }
            [DataMember(Name = "balance")]
            public string Balance { get; set; }
            [DataMember(Name = "expireDate")]
            public string ExpireDate { get; set; }
            [DataMember(Name = "rcvMerchantId")]
            public string RcvMerchantId { get; set; }
            [DataMember(Name = "rcvAcc")]
            public string RcvAcc { get; set; }
            [DataMember(Name = "tempSplitAcc")]
            public string TempSplitAcc { get; set; }
            [DataMember(Name = "dscDetails")]
            public List<DescDetail> DscDetails { get; set; }
        }

        /// <summary>
        /// A pair of sCpt and sVal strings; each bill's dscDetails list is made of these.
        /// </summary>
        [DataContract]
        public class DescDetail
        {
            [DataMember(Name = "sCpt")]
            public string SCpt { get; set; }
            [DataMember(Name = "sVal")]
            public string SVal { get; set; }
        }
    }

    /// <summary>
    /// 缴费通知请求报文报文头
    /// </summary>
    [DataContract]
    public class ChargeNoticeHead
    {
        /// <summary>
        /// Unlike the reply head, the request head carries branchCode and has no return fields.
        /// </summary>
        [DataMember(Name = "channel")]
        public string Channel { get; set; }
        [DataMember(Name = "transCode")]
        public string TransCode { get; set; }
        [DataMember(Name = "transFlag")]
        public string TransFlag { get; set; }
        [DataMember(Name = "transSeqNum")]
        public string TransSeqNum { get; set; }
        [DataMember(Name = "timeStamp")]
        public string TimeStamp { get; set; }
        [DataMember(Name = "branchCode")]
        public string BranchCode { get; set; }
    }

    /// <summary>
    /// 缴费通知请求报文文体
    /// </summary>
    [DataContract]
    public class ChargeNoticeInfo
    {
        /// <summary>
        /// The class has no constructor, so every field is null until it is set or read from a
        /// message. PayBillAmt and OptionAmt are strings and are not checked against any bill here.
        /// </summary>
        [DataMember(Name = "epayCode")]
        public string EpayCode { get; set; }
        [DataMember(Name = "merchantId")]
        public string MerchantId { get; set; }
        [DataMember(Name = "traceNo")]
        public string TraceNo { get; set; }
        [DataMember(Name = "input1")]
        public string Input1 { get; set; }
        [DataMember(Name = "input2")]
        public string Input2 { get; set; }
        [DataMember(Name = "input3")]
        public string Input3 { get; set; }
        [DataMember(Name = "input4")]
        public string Input4 { get; set; }
        [DataMember(Name = "input5")]
        public string Input5 { get; set; }
        [DataMember(Name = "openId")]
        public string OpenId { get; set; }
        [DataMember(Name = "amtRule")]
        public string AmtRule { get; set; }
        [DataMember(Name = "payBillCount")]
        public string PayBillCount { get; set; }
        [DataMember(Name = "payBillAmt")]
        public string PayBillAmt { get; set; }
        [DataMember(Name = "payBillNo")]
        public string PayBillNo { get; set; }
        [DataMember(Name = "optionName")]
        public string OptionName { get; set; }
        [DataMember(Name = "optionCode")]
        public string OptionCode { get; set; }
        [DataMember(Name = "optionAmt")]
        public string OptionAmt { get; set; }
        [DataMember(Name = "payType")]
        public string PayType { get; set; }
        [DataMember(Name = "payAcc")]
        public string PayAcc { get; set; }
        [DataMember(Name = "transPaySeq")]
        public string TransPaySeq { get; set; }
        [DataMember(Name = "transDate")]
        public string TransDate { get; set; }
        [DataMember(Name = "transTime")]
        public string TransTime { get; set; }
        [DataMember(Name = "settleDate")]
        public string SettleDate { get; set; }
        [DataMember(Name = "clearType")]
        public string ClearType { get; set; }
        [DataMember(Name = "cacheMem")]
        public string CacheMem { get; set; }
    }

    /// <summary>
    /// 缴费通知返回报文报文头
    /// </summary>
    [DataContract]
    public class ChargeNoticeRetHead
    {
        /// <summary>
        /// The defaults describe a failed chargeBill reply. Channel and TransSeqNum get no default
        /// and stay null unless the caller fills them in.
        /// </summary>
        public ChargeNoticeRetHead()
        {
            TransCode = "chargeBill";
            TransFlag = "02";
            // The timestamp is read from the local clock when the object is created, not when it
            // is serialized. It has 17 digits: a four-digit year, then month, day, 24-hour hour,
            // minute and second, then three digits of milliseconds.
            TimeStamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            // The reply starts out as a failure with the message "销账失败". Only an explicit
            // overwrite of ReturnCode and ReturnMessage turns it into a success, so a path that
            // sends the default reply reports failure.
            ReturnCode = "JH12";
            ReturnMessage = "销账失败";
        }

        [DataMember(Name = "channel")]
        public string Channel { get; set; }
        [DataMember(Name = "transCode")]
        public string TransCode { get; set; }
        [DataMember(Name = "transFlag")]
        public string TransFlag { get; set; }
        [DataMember(Name = "transSeqNum")]
        public string TransSeqNum { get; set; }
        [DataMember(Name = "timeStamp")]
        public string TimeStamp { get; set; }
        [DataMember(Name = "returnCode")]
        public string ReturnCode { get; set; }
        [DataMember(Name = "returnMessage")]
        public string ReturnMessage { get; set; }
    }

    /// <summary>
    /// 缴费通知返回报文文体
    /// </summary>
    [DataContract]
    public class ChargeNoticeRetInfo
    {
        public ChargeNoticeRetInfo()
        {
            // RefundFlag is the text "true", not a bool, and it keeps that value unless it is set.
            RefundFlag = "true";
        }

        [DataMember(Name = "epayCode")]
        public string EpayCode { get; set; }
        [DataMember(Name = "traceNo")]
        public string TraceNo { get; set; }
        [DataMember(Name = "refundFlag")]
        public string RefundFlag { get; set; }
    }
}
