/*
 * C2B callback reply object that adds nothing to PosC2BResponse; the callback page sets its
 * ErrCode and ErrMsg.
 */
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// 银联主扫回调应答对象
    /// </summary>
    [DataContract]
    public class PosC2BCallbackResponse : PosC2BResponse
    {
        public PosC2BCallbackResponse() { }
        public PosC2BCallbackResponse(string errCode, string errMsg) : base(errCode, errMsg)
        {
        }
    }
}
