#region using

//---------------------------
using System;
using System.Runtime.Serialization;
//---------------------------

#endregion

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// Reply payload that echoes the request fields and adds errCode and errMsg; only msgSrc,
    /// msgType, signType and sign are dropped when null, and every other member is written even if
    /// null.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PosC2BResponse
    {
        [DataMember(Name = "errCode")]
        public string ErrCode { get; set; }

        [DataMember(Name = "errMsg")]
        public string ErrMsg { get; set; }

        [DataMember(Name = "msgId")]
        public string MsgId { get; set; }

        [DataMember(Name = "msgSrc", EmitDefaultValue = false)]
        public string MsgSrc { get; set; }

        [DataMember(Name = "msgType", EmitDefaultValue = false)]
        public string MsgType { get; set; }

        /// <summary>
        /// The wire key is "responseTimeStamp" with a capital S, unlike the request's
        /// "requestTimestamp"; changing the Name here changes the JSON key.
        /// </summary>
        [DataMember(Name = "responseTimeStamp")]
        public string ResponseTimeStamp { get; set; }

        [DataMember(Name = "srcReserve")]
        public string SrcReserve { get; set; }

        [DataMember(Name = "mid")]
        public string Mid { get; set; }

        [DataMember(Name = "tid")]
        public string Tid { get; set; }

        [DataMember(Name = "instMid")]
        public string InstMid { get; set; }

        [DataMember(Name = "billNo")]
        public string BillNo { get; set; }

        [DataMember(Name = "billDate")]
        public string BillDate { get; set; }

        [DataMember(Name = "signType", EmitDefaultValue = false)]
        public string SignType { get; set; }

        [DataMember(Name = "sign", EmitDefaultValue = false)]
        public string Sign { get; set; }

        public PosC2BResponse()
        {
        }

        /// <summary>
        /// Fills only ErrCode and ErrMsg; every other member stays null and, apart from the four
        /// optional ones, is still written as null.
        /// </summary>
        public PosC2BResponse(string errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }

    /// <summary>
    /// Declares no members of its own, so it carries the same fields and serializes them the same
    /// way as PosC2BResponse, with matching constructors.
    /// </summary>
    [DataContract]
    public class PosC2BCallbackResponse : PosC2BResponse
    {
        public PosC2BCallbackResponse()
        {
        }

        public PosC2BCallbackResponse(string errCode, string errMsg)
            : base(errCode, errMsg)
        {
        }
    }
}
