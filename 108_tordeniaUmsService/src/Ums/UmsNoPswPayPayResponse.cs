using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 无感支付扣款应答 (only the reply code and message its callers read, from UmsNoPswPayResponseBase)
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsNoPswPayResponse : UmsNoPswPayResponseBase
    {
        public UmsNoPswPayResponse() { }

        public UmsNoPswPayResponse(string errCode, string errMsg)
            : base(errCode, errMsg)
        { }
    }
}
