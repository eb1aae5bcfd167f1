/*
 * Ums-namespace callback reply; both constructors simply pass the error code and message on to
 * PosC2BCallbackResponse.
 */
using System.Runtime.Serialization;
using tordenia.Util;
using tordenia.UmsService.PosC2B;

namespace tordenia.UmsService.Ums
{
    [DataContract]
    public class MopC2BCallbackResponse : PosC2BCallbackResponse
    {
        public MopC2BCallbackResponse() { }
        public MopC2BCallbackResponse(string errCode, string errMsg) : base(errCode, errMsg)
        {
        }
    }
}
