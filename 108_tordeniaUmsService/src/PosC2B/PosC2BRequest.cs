#region using

//---------------------------
using System;
using System.Runtime.Serialization;
using tordenia.Util;
//---------------------------

#endregion

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// Outgoing message payload in which every member has EmitDefaultValue = false, so any property
    /// left null is left out of the serialized output instead of being sent as null.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PosC2BRequest
    {
        [DataMember(Name = "msgId", EmitDefaultValue = false)]
        public string MsgId { get; set; }

        [DataMember(Name = "msgSrc", EmitDefaultValue = false)]
        public string MsgSrc { get; set; }

        [DataMember(Name = "msgType", EmitDefaultValue = false)]
        public string MsgType { get; set; }

        [DataMember(Name = "requestTimestamp", EmitDefaultValue = false)]
        public string RequestTimestamp { get; set; }

        [DataMember(Name = "srcReserve", EmitDefaultValue = false)]
        public string SrcReserve { get; set; }

        [DataMember(Name = "mid", EmitDefaultValue = false)]
        public string Mid { get; set; }

        [DataMember(Name = "tid", EmitDefaultValue = false)]
        public string Tid { get; set; }

        [DataMember(Name = "instMid", EmitDefaultValue = false)]
        public string InstMid { get; set; }

        [DataMember(Name = "billNo", EmitDefaultValue = false)]
        public string BillNo { get; set; }

        [DataMember(Name = "billDate", EmitDefaultValue = false)]
        public string BillDate { get; set; }

        /// <summary>
        /// Neither constructor sets SignType or Sign, so both stay null, and are therefore omitted,
        /// until a caller assigns them separately.
        /// </summary>
        [DataMember(Name = "signType", EmitDefaultValue = false)]
        public string SignType { get; set; }

        [DataMember(Name = "sign", EmitDefaultValue = false)]
        public string Sign { get; set; }

        public PosC2BRequest()
        {
        }

        /// <summary>
        /// Builds a request from typed values; MsgId and SrcReserve stay null, and the two DateTime
        /// arguments become strings through DateUtil.
        /// </summary>
        public PosC2BRequest(string msgSrc, string msgType, DateTime requestTimestamp, string mid,
            string tid, string instMid, string billNo, DateTime billDate)
        {
            MsgSrc = msgSrc;
            MsgType = msgType;
            // The timestamp uses DateUtil.Format while billDate uses DateUtil.FormatDate, so the
            // two wire fields can have different text layouts; each layout is defined by its
            // DateUtil method.
            RequestTimestamp = DateUtil.Format(requestTimestamp);
            Mid = mid;
            Tid = tid;
            InstMid = instMid;
            BillNo = billNo;
            BillDate = DateUtil.FormatDate(billDate);
        }
    }
}
