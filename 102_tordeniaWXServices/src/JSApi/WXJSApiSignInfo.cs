using System;

namespace tordenia.WXServices.JSApi
{
    /// <summary>
    /// 发起 JSApi 所需的签名信息
    /// </summary>
    [Serializable]
    public class WXJSApiSignInfo
    {
        public string AppID { get; set; }

        public string TimeStamp { get; set; }

        public string NonceStr { get; set; }

        public string Signature { get; set; }
    }
}
