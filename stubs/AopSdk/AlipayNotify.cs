// Stand-in for the Alipay WAP gateway demo's AlipayNotify (not served; a payment gateway not to be reached here): the check
// of the gateway's notices and returns. No gateway signs anything here, so no notice or return verifies: each is refused,
// and its order stays unpaid.
using System.Collections.Generic;

namespace Aop.Api
{
    public class AlipayNotify
    {
        /// <summary>the asynchronous notice: never verified</summary>
        public bool VerifyNotify(Dictionary<string, string> inputPara, string sign)
        {
            return false;
        }

        /// <summary>the synchronous return: never verified</summary>
        public bool VerifyReturn(Dictionary<string, string> inputPara, string sign)
        {
            return false;
        }

        /// <summary>the notice's parameters as sent: no key decrypts notify_data here</summary>
        public Dictionary<string, string> Decrypt(Dictionary<string, string> inputPara)
        {
            return inputPara;
        }
    }
}
