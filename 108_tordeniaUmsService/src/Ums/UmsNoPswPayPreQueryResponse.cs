/*
 * Pre-query response that adds nothing to UmsNoPswPayResponseBase; only its type distinguishes it.
 */
using tordenia.Util;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    [DataContract]
    public class UmsNoPswPayPreQueryResponse : UmsNoPswPayResponseBase
    {
    }
}
