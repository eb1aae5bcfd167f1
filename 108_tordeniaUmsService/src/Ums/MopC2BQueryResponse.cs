/*
 * Carries a query reply with exactly the fields of PosC2BQueryResponse, nothing added.
 */
namespace tordenia.UmsService.Ums
{
    [System.Runtime.Serialization.DataContract]
    public class MopC2BQueryResponse : tordenia.UmsService.PosC2B.PosC2BQueryResponse
    {

    }
}
