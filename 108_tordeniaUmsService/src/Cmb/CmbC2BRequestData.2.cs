/*
 * Carries data only, with no constructor or logic, so every field starts out null. The amounts are
 * kept as strings, already formatted by whoever fills them.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Cmb
{
    [Serializable]
    [DataContract]
    public class CmbC2BRequestData
    {
        private string _outNo;
        private string _pmtTag;
        private string _ordName;
        private string _originalAmoUnt;
        private string _tradeAmount;
        private string _remark;
        private string _notifyRrl;

        [DataMember(Name = "out_no")]
        public string OutNo { get => _outNo; set => _outNo = value; }

        [DataMember(Name = "pmt_tag")]
        public string PmtTag { get => _pmtTag; set => _pmtTag = value; }

        [DataMember(Name = "ord_name")]
        public string OrdName { get => _ordName; set => _ordName = value; }

        /// <summary>
        /// Serialized as "original_amount": the wire names come from the snake_case DataMember
        /// names, not from the property spellings.
        /// </summary>
        [DataMember(Name = "original_amount")]
        public string OriginalAmoUnt { get => _originalAmoUnt; set => _originalAmoUnt = value; }

        [DataMember(Name = "trade_amount")]
        public string TradeAmount { get => _tradeAmount; set => _tradeAmount = value; }

        [DataMember(Name = "remark")]
        public string Remark { get => _remark; set => _remark = value; }

        /// <summary>
        /// Serialized as "notify_url" whatever the property is called.
        /// </summary>
        [DataMember(Name = "notify_url")]
        public string NotifyRrl { get => _notifyRrl; set => _notifyRrl = value; }
    }
}
