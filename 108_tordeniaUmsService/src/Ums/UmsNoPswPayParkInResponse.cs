/*
 * Adds nothing to UmsNoPswPayResponseBase, so all its serialized fields come from that base.
 */
using System.Runtime.Serialization;
using tordenia.UmsService.UmsParking;
using tordenia.Util;

namespace tordenia.UmsService.Ums
{
     [DataContract]
    public class UmsNoPswPayParkInResponse : UmsNoPswPayResponseBase
    {
    }
}
