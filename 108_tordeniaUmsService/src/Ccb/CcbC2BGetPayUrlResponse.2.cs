/*
 * Dynamic-QR pay URL response. PayUrl maps to "PAYURL", and the success argument goes unchanged to
 * the CcbC2BResponse base constructor.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 获取动态二维码，反扫
    /// </summary>
    [DataContract]
    public class CcbC2BGetPayUrlResponse : CcbC2BResponse
    {
        [DataMember(Name = "PAYURL")]
        public string PayUrl {
            get; 
            set;
        }

        public CcbC2BGetPayUrlResponse(string success) : base(success)
        {
        }
    }
}
