using System;
using System.Security.Cryptography;
using System.Web;
using System.ServiceModel;
using System.Collections.Generic;
using tordenia.os.Pub.Device;
using tordenia.os.Util;
using log4net;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using MySql.Data.MySqlClient;

namespace tordenia.os.Custom.LorvoVia
{
    /// <summary>
    /// No member has [OperationContract], so none of these are reachable as WCF operations. They
    /// are only called in-process.
    /// </summary>
    [ServiceContract]
    public interface LorvoViaService
    {
        /// <summary>
        /// 停车场信息上报
        /// </summary>
        /// <param name="parkLot">停车场信息</param>
        /// <returns></returns>
        LorvoViaResponse UpLoadParkLot(LorvoViaParkLotRequest parkLot);
        /// <summary>
        /// 停车场场区信息上报
        /// </summary>
        /// <param name="parkLotLane">停车场场区信息</param>
        /// <returns></returns>
        LorvoViaResponse UpLoadParkLotLane(List<LorvoViaParkLotLaneRequest> parkLotLane);
        /// <summary>
        /// 停车场通行信息上报-入
        /// </summary>
        /// <param name="inRequests">入场记录</param>
        /// <returns></returns>
        LorvoViaResponse UpLoadPassRecordIn(List<LorvoViaPassRecordInRequest> inRequests);
        /// <summary>
        /// 停车场通行信息上报-出
        /// </summary>
        /// <param name="outRequests">出场记录</param>
        /// <returns></returns>
        LorvoViaResponse UpLoadPassRecordOut(List<LorvoViaPassRecordOutRequest> outRequests);
        /// <summary>
        /// 停车文件上报
        /// </summary>
        /// <param name="imagePath">图片路径</param>
        /// <param name="passTime">通行时间</param>
        /// <param name="parkLaneCode">道闸/场区编号</param>
        /// <returns></returns>
        LorvoViaUploadFileResponse UploadFile(string imagePath, DateTime passTime, string parkLaneCode);
        /// <summary>
        /// 发起无感支付停车费
        /// </summary>
        /// <param name="request">支付请求</param>
        /// <returns></returns>
        LorvoViaChargeFeeResponse ChargeFee(LorvoViaChargeFeeRequest request);

    }
}
