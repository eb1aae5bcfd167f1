/*
 * Shared base for the no-password payment responses. It holds the transaction id, the result code
 * and message (serialized as ResultCode and ResultMsg but exposed as ErrCode and ErrMsg) and a
 * remark. The KnownType attributes name six derived responses so data contract serialization can
 * handle them through this base type. The two-argument constructor sets only the code and message,
 * so the transaction id and remark stay null.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using tordenia.Util;
namespace tordenia.UmsService.UmsSz
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(UmsSzNoPswPayParkInResponse))]
    [KnownType(typeof(UmsSzNoPswPayResponse))]
    [KnownType(typeof(UmsSzNoPswPayCarQueryResponse))]
    [KnownType(typeof(UmsSzNoPswPayParkOutResponse))]
    [KnownType(typeof(UmsSzNoPswPayRefundResponse))]
    [KnownType(typeof(UmsSzNoPswPayPreQueryResponse))]
    public class UmsSzNoPswPayResponseBase
    {
        #region Property

        /// <summary>
        /// 银商交易流水号
        /// </summary>
        [DataMember(Name = "TransId")]
        public String TransId { get; set; }

        /// <summary>
        /// 应答码
        /// </summary>
        [DataMember(Name = "ResultCode")]
        public string ErrCode { get; set; }

        /// <summary>
        /// 第三方应答信息
        /// </summary>
        [DataMember(Name = "ResultMsg")]
        public string ErrMsg { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "Remark")]
        public String Remark { get; set; }
        #endregion

        public UmsSzNoPswPayResponseBase()
        {
        }

        public UmsSzNoPswPayResponseBase(string errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }
}
