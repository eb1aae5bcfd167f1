namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 无感支付离场响应对象
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class UmsSzNoPswPayParkOutResponse : UmsSzNoPswPayResponseBase
    {
        
    }
}
