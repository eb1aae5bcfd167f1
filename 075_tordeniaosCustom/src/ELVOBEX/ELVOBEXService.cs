using System.ServiceModel;
using System.Security.Cryptography;
using System.Web;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;

using tordenia.os.Util;
using tordenia.os.Pub.Device;
using MySql.Data.MySqlClient;

namespace tordenia.os.Custom.ELVOBEX
{
    /// <summary>
    /// GetCarInfo and GetVehicleByHphm return raw strings, while the two uploads return ResResult.
    /// Callers must parse the string results themselves.
    /// </summary>
    [ServiceContract]
    public interface ELVOBEXService
    {
        /// <summary>
        /// 获取车辆信息
        /// </summary>
        /// <param name="cphm">车牌号码</param>
        /// <param name="qymc">企业名称</param>
        /// <returns>返回结果</returns>
        [OperationContract]
        string GetCarInfo(string cphm, string qymc);
        /// <summary>
        /// 根据车牌号获取台账信息
        /// </summary>
        /// <param name="cphm">车牌号码</param>
        /// <returns>返回结果</returns>
        [OperationContract]
        string GetVehicleByHphm(string cphm);
        /// <summary>
        /// UploadCarInfo
        /// </summary>
        /// <param name="ledgerLasterInfo">停车台账主数据</param>
        /// <returns>返回结果</returns>
        [OperationContract]
        ResResult UploadCarInfo(ELVOBEXLedgerLasterInfo ledgerLasterInfo);
        /// <summary>
        /// 上传出入场记录
        /// </summary>
        /// <param name="parkInOut">出入场参数</param>
        /// <returns>返回结果</returns>
        [OperationContract]
        ResResult UploadParkInOut(ELVOBEXParkInOut parkInOut);
    }
}
