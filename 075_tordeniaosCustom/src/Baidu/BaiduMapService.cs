/*
 * Contract for pushing parking-lot data to Baidu Map, with a partner id and key on every push; lot
 * info goes as one object or as loose fields, and status goes per lot or as a list.
 */
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.Custom.Baidu
{
    [ServiceContract]
    public interface BaiduMapService
    {
        [OperationContract]
        ResResult PushParkingLotInfo(string partnerId, string key, BaiduParkingLotInfo parkingLotInfo);

        /// <summary>
        /// The loose-field overload needs its own operation name because WCF rejects two operations
        /// with the same name in one contract.
        /// </summary>
        [OperationContract(Name = "PushParkingLotInfoByKey")]
        ResResult PushParkingLotInfo(string partnerId, string key, string parkId, string parkName, string city, string address, decimal lng, decimal lat, int coordsSys, string openTime, int carplotTotal, string priceRule);

        [OperationContract]
        ResResult PushParkLotStatusList(string partnerId, string key, BaiduParkLotStatusList list);

        [OperationContract]
        ResResult PushParkLotStatus(string partnerId, string key, string parkId, BaiduParkLotStatus info);

        [OperationContract]
        string Encrypt(string data, string key);
    }
}
