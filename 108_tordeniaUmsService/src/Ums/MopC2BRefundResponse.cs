/*
 * Reuses PosC2BRefundResponse unchanged as the Ums refund response contract, adding no members.
 */
using tordenia.UmsService.PosC2B;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    [DataContract]
    public class MopC2BRefundResponse : PosC2BRefundResponse
    {
    }
}
