/*
 * Answer to the exit no-password payment, adding nothing to UmsSzNoPswPayResponseBase.
 */
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.UmsSz
{
    [DataContract]
    public class UmsSzNoPswPayParkOutResponse : UmsSzNoPswPayResponseBase
    {
        public UmsSzNoPswPayParkOutResponse()
        {
        }
    }
}
