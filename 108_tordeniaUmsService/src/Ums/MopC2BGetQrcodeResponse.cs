using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using tordenia.UmsService.PosC2B;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 华商扫码支付业务-主扫获取统一二维码接口 应答实体
    /// </summary>
    [DataContract]
    public class MopC2BGetQrcodeResponse : PosC2BGetQrcodeResponse
    {
    }
}
