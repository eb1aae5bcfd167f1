/*
 * WCF contract for Baidu map integration: pushing a park booking order under a partner id and key,
 * and fetching Baidu user info from a code with an API key, secret and redirect URI.
 */
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.CATone.Baidu
{
    [ServiceContract]
    public interface BaiduMapService
    {
         [OperationContract]
         ResResult PushParkBookingOrder(string partnerId, string key, BaiduBookingOrder info);

         [OperationContract]
         ResResult GetBaiduUserInfo(string code, string apiKey, string secretKey, string redirectUri);
    }
}
