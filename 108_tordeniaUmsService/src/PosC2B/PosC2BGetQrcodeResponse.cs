/*
 * Extends PosC2BResponse with the scan-to-pay QR code string, serialized as billQRCode, and a
 * systemId field; all other reply fields come from the base.
 */
using System.Runtime.Serialization;
using tordenia.UmsService.Cmb;
using tordenia.Util;
using Newtonsoft.Json;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// 主扫获取二维码应答实体
    /// </summary>
    [DataContract]
    public class PosC2BGetQrcodeResponse : PosC2BResponse
    {
        /// <summary>
        /// 图片链接（二维码扫码后返回字符串）
        /// </summary>
        [DataMember(Name = "billQRCode")]
        public string BillQRCode { get; set; }
        
        [DataMember(Name = "systemId")]
        public string SystemId { get; set; }
    }
}
