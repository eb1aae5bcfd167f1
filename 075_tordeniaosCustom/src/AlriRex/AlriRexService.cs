using System.Security.Cryptography;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;
using tordenia.os.Util;
using tordenia.os.Util.UtilTool;
using tordenia.os.Pub.Util;
using tordenia.os.Pub.Area;
using tordenia.os.Pub.Car;
using tordenia.os.Pub.Channel;
using tordenia.os.Pub.Device;
using tordenia.os.Pub.ExceptionLog;
using tordenia.os.Pub.Log;
using tordenia.os.Pub.ParkIOFlow;
using tordenia.os.Pub.ParkSys;
using tordenia.os.Pub.Picture;
using tordenia.os.Pub.Log.Parse;
using tordenia.os.Dataconn.Account;
using tordenia.os.Dataconn.Area;
using tordenia.os.Dataconn.Car;
using tordenia.os.Dataconn.Channel;
using tordenia.os.Dataconn.Config;
using tordenia.os.Dataconn.Device;
using tordenia.os.Dataconn.ExceptionLog;
using tordenia.os.Dataconn.Log;
using tordenia.os.Dataconn.ParkIOFlow;
using tordenia.os.Dataconn.ParkSys;
using tordenia.os.Dataconn.Picture;
using tordenia.os.Pub.ParkFaultManage;
using tordenia.os.Dataconn.ParkFaultManage;
using tordenia.os.Pub.Person;
using Newtonsoft.Json.Serialization;
using tordenia.os.Pub.Account;
using tordenia.os.Util.SocketEx;

namespace tordenia.os.Custom.AlriRex
{
    /// <summary>
    /// No member has [OperationContract], so nothing here is exposed through WCF.
    /// </summary>
    [ServiceContract]
    public interface AlriRexService
    {
        /// <summary>
        /// 获取月卡费用信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        AlriRexResponse ParkMonthFee(ParkMonthFeeRequest request);

        /// <summary>
        /// 月卡缴费
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        AlriRexResponse ParkPayDetail(ParkPayDetailRequest request);

        /// <summary>
        /// Monthly car query.
        /// </summary>
        AlriRexResponse ParkMonthCar(ParkMonthCarRequest request);

        /// <summary>
        /// 设备信息上报
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        AlriRexResponse ParkDevices(ParkDevicesRequest request);

        /// <summary>
        /// 车位信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        AlriRexResponse ParkSeats(ParkSeatsRequest request);

        /// <summary>
        /// 多车牌接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        AlriRexResponse ParkCars(ParkCarsRequest request);

        /// <summary>
        /// Monthly card query, separate from ParkMonthCar.
        /// </summary>
        AlriRexResponse ParkMonthCard(ParkMonthCardRequest request);
    }
}
