using System.Web;
using System.Security.Cryptography;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;
using System.Collections.Generic;

using tordenia.os.Pub.Device;
using tordenia.os.Util;
using Newtonsoft.Json.Serialization;

namespace tordenia.os.Custom.Dorretra
{
    /// <summary>
    /// Contract for the police data exchange. Login below has no [OperationContract], so WCF
    /// clients cannot call it; only in-process callers can.
    /// </summary>
    [ServiceContract]
    public interface DalladexService
    {
        /// <summary>
        /// 推送停车场车辆进出记录
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        [OperationContract]
        ResponseResult SyncCarIOData(RequestModel<ParkCarIOData> req, string token);

        /// <summary>
        /// 获取停车场车辆进出记录
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<ParkCarIOData> GetParkCarIOData();

        /// <summary>
        /// 根据主键更新明细
        /// </summary>
        /// <param name="field"></param>
        /// <param name="fieldValue"></param>
        /// <param name="CardInID"></param>
        /// <param name="inOutType"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateParkInDataDetail(string field, string fieldValue, string CardInID, string inOutType);

        /// <summary>
        /// 推送停车场车辆数据
        /// </summary>
        /// <param name="req"></param>
        /// <param name="strGrant"></param>
        /// <returns></returns>
        [OperationContract]
        ResponseResult SyncCarUserInfo(RequestModel<CarCertData> req, string strGrant);

        /// <summary>
        /// 接收车辆进出抓拍图片
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [OperationContract]
        ResponseResult RespCarIOPicture(RequestModel<ParkCarIOPicture> req);

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <returns></returns>
        BaseResponse Login(DorretraLoginReq loginInfo);
    }
}
