/*
 * One WCF operation sends a vehicle record with a DateTime, picture path, device ID and an int
 * in/out flag, and returns ResResult.
 */
using System;
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Custom.MELBERIX
{
    [ServiceContract]
    public interface MELBERIXService
    {
        /// <summary>
        /// 上传车辆进出记录
        /// </summary>
        [OperationContract]
        ResResult UploadParkInOut(string userCode, string carId, DateTime inOutTime, string picturePath, string deviceId, int inOutFlag);
    }
}
