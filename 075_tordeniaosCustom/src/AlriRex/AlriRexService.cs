using System.Security.Cryptography;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;
using tordenia.os.Util;
using tordenia.os.Pub.Device;
using Newtonsoft.Json.Serialization;

namespace tordenia.os.Custom.AlriRex
{
    /// <summary>
    /// Members marked [OperationContract] are exposed through WCF.
    /// </summary>
    [ServiceContract]
    public interface AlriRexService
    {
        /// <summary>
        /// 获取月卡费用信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        AlriRexResponse ParkMonthFee(ParkMonthFeeRequest request);

        /// <summary>
        /// 月卡缴费
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        AlriRexResponse ParkPayDetail(ParkPayDetailRequest request);

        /// <summary>
        /// Monthly car query.
        /// </summary>
        [OperationContract]
        AlriRexResponse ParkMonthCar(ParkMonthCarRequest request);

        /// <summary>
        /// 设备信息上报
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        AlriRexResponse ParkDevices(ParkDevicesRequest request);

        /// <summary>
        /// 车位信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        AlriRexResponse ParkSeats(ParkSeatsRequest request);

        /// <summary>
        /// 多车牌接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        AlriRexResponse ParkCars(ParkCarsRequest request);

        /// <summary>
        /// Monthly card query, separate from ParkMonthCar.
        /// </summary>
        [OperationContract]
        AlriRexResponse ParkMonthCard(ParkMonthCardRequest request);
    }
}
