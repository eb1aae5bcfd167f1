/*
 * Exit and entry response types for password-free card payment. Both are empty subclasses, so
 * every serialized member comes from UmsNoPswPayResponseBase.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 出场无感刷卡支付
    /// </summary>
    [DataContract]
    public class UmsNoPswPayParkOutResponse : UmsNoPswPayResponseBase
    {
        public UmsNoPswPayParkOutResponse()
        {
        }
    }

    /// <summary>
    /// 入场无感刷卡支付
    /// </summary>
    [DataContract]
    public class UmsNoPswPayParkInResponse : UmsNoPswPayResponseBase
    {
        public UmsNoPswPayParkInResponse()
        {
        }
    }

}
