/*
 * Adds no members to HZBankResponse; both constructors only forward to the base, the second
 * passing an error code and message.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using tordenia.Util;

namespace tordenia.UmsService.HZBank
{
    /// <summary>
    /// 网联支付结果通知应答实体
    /// </summary>
    [DataContract]
    public class HZBankCallbackResponse : HZBankResponse
    {
        public HZBankCallbackResponse() : base() { }

        public HZBankCallbackResponse(string errCode, string errMsg) : base(errCode, errMsg) { }
    }
}
