/*
 * Shapes the message for querying a payment as an envelope whose req_head carries an
 * MpngReqHeadData and whose req_body carries an MpngPayQuery. Callers build both parts and set
 * them on the envelope before it is serialized. The DataMember names give the snake_case keys the
 * request goes out with.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.BCM
{
    [DataContract]
    [Serializable]
    public class BcmMpngPayQueryRequest
    {
        private MpngReqHeadData reqHead;
        [DataMember(Name = "req_head")]
        public MpngReqHeadData ReqHead
        {
            get { return reqHead; }
            set { reqHead = value; }
        }

        /// <summary>
        /// The body stays null until it is assigned, so a query sets it alongside the head before
        /// sending.
        /// </summary>
        private MpngPayQuery reqBody;
        [DataMember(Name = "req_body")]
        public MpngPayQuery ReqBody
        {
            get { return reqBody; }
            set { reqBody = value; }
        }
    }

    /// <summary>
    /// Every query field, including the trade date, is a plain string, so date format and
    /// identifier lengths are left to the caller.
    /// </summary>
    [DataContract]
    [Serializable]
    public class MpngPayQuery
    {
        private string merTradeDate;
        /// <summary>
        /// 商户交易日期
        /// </summary>
        [DataMember(Name = "mer_trade_date")]
        public string MerTradeDate
        {
            get { return merTradeDate; }
            set { merTradeDate = value; }
        }

        private string payMerTranNo;
        /// <summary>
        /// 商户订单流水号
        /// </summary>
        [DataMember(Name = "pay_mer_tran_no")]
        public string PayMerTranNo
        {
            get { return payMerTranNo; }
            set { payMerTranNo = value; }
        }

        private string tranScene;
        /// <summary>
        /// 交易场景
        /// </summary>
        [DataMember(Name = "tran_scene")]
        public string TranScene
        {
            get { return tranScene; }
            set { tranScene = value; }
        }

        private string merPtcId;
        /// <summary>
        /// 交易协议号
        /// </summary>
        [DataMember(Name = "mer_ptc_id")]
        public string MerPtcId
        {
            get { return merPtcId; }
            set { merPtcId = value; }
        }

        private string sysOrderNo;
        /// <summary>
        /// 系统订单号
        /// </summary>
        [DataMember(Name = "sys_order_no")]
        public string SysOrderNo
        {
            get { return sysOrderNo; }
            set { sysOrderNo = value; }
        }

    }
}
