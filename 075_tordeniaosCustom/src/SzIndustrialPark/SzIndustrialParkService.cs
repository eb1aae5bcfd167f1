using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using tordenia.os.Util;
using tordenia.os.Pub.Device;
using log4net;
using Newtonsoft.Json.Serialization;

namespace tordenia.os.Custom.SzIndustrialPark
{
    /// <summary>
    /// WCF contract for the industrial-park upload. Each call carries its own url, appId and key,
    /// so one host can serve several platform accounts.
    /// </summary>
    [ServiceContract]
    public interface SzIndustrialParkService
    {
        /// <summary>
        /// 实时进场记录
        /// </summary>
        /// <param name="url"></param>
        /// <param name="appId"></param>
        /// <param name="key"></param>
        /// <param name="parkId"></param>
        /// <param name="serviceCode"></param>
        /// <param name="ts"></param>
        /// <param name="reqId"></param>
        /// <param name="trafficId"></param>
        /// <param name="plateNo"></param>
        /// <param name="entryTime"></param>
        /// <param name="plateColor"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadParkIn(string url, string appId, string key, int parkId, string serviceCode, string ts, string reqId, string trafficId, string plateNo, string entryTime, string plateColor);

        /// <summary>
        /// 免密支付
        /// </summary>
        /// <param name="url"></param>
        /// <param name="appId"></param>
        /// <param name="key"></param>
        /// <param name="parkId"></param>
        /// <param name="serviceCode"></param>
        /// <param name="ts"></param>
        /// <param name="reqId"></param>
        /// <param name="plateNo"></param>
        /// <param name="orderNo"></param>
        /// <param name="money"></param>
        /// <param name="entryTime"></param>
        /// <param name="elapsedTime"></param>
        /// <param name="plateColor"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult NoPswPay(string url, string appId, string key, int parkId, string serviceCode, string ts, string reqId, string plateNo, string orderNo, int money, string entryTime, int elapsedTime, string plateColor);
    }
}
