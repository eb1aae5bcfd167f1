/*
 * Callback reply contract that adds no members to HZBankResponse; both constructors only hand off
 * to the base class.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.HZBank
{
    [DataContract]
    public class HZBankCallbackResponse : HZBankResponse
    {
        public HZBankCallbackResponse()
        {
            
        }

        public HZBankCallbackResponse(string errCode, string errMsg) : base(errCode, errMsg)
        {
            
        }
    }
}
