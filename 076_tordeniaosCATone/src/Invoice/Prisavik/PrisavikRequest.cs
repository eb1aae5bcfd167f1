using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    ///百望开票服务调用请求基类
    /// 页面接口名称：所有支持自助开票平台接口
    /// 页面接口地址：http://open.prisavik.com/App_fpkts/api_list/evat
    /// 页面接口请求方式：HTTPS
    /// 页面接口报文类型：JSON文本类型报文
    /// 页面接口数据编码：UTF-8
    /// 页面公共请求参数：access_token、appId
    /// 页面公共返回参数：code、mess、data
    /// </summary>
    [Serializable]
    [DataContract]
    public class PrisavikRequest
    {
        /// <summary>
        /// 应用标识(开通系统后，百望会为客户分配一个唯一的app_id，客户端通过此参数来确定调用方)
        /// 有效期：永久,说明：应用标识，由平台定义注册
        /// </summary>
        [DataMember(Name = "appId")]
        public string AppId { get; set; }

        /// <summary>
        /// token(客户通过获取token这个接口获得此token)
        /// 有效期：5分钟,说明：如果发生鉴权失败（错误码40331）,需要重新获取access_token;需要在token到期过期前5分钟，将之前所获取的access token重新获取，并替换内存中现有的access token，使之能够一直保持有效。以此类推。
        /// </summary>
        [DataMember(Name = "access_token")]
        public string Token { get; set; }


        /// <summary>
        /// 服务Key,如:获取下载地址getInvoiceDownloadUrl
        /// </summary>
        [DataMember(Name = "serviceKey")]
        public string ServiceKey { get; set; }
    }
}
