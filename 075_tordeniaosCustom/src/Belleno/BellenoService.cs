/*
 * Contract for pushing face-recognition records, alarms and device status to the Belleno platform.
 * Each of these three calls carries the area id, app id, token and target URL alongside its model.
 * The asynchronous result of a face interaction is instead sent to a given domain with only its
 * model.
 */
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.Custom.Belleno
{
    /// <summary>
    /// Extends ThirdTokenService, so a class implementing this contract must also supply that
    /// interface's members.
    /// </summary>
    [ServiceContract]
    public interface BellenoService: ThirdTokenService
    {
        /// <summary>
        /// 推送人脸识别记录
        /// </summary>
        /// <param name="model">推送的人脸识别记录</param>
        [OperationContract]
        ResResult UploadFaceRecord(int areaId, string appid, string token, string url, BellenoFaceRecord model);

        /// <summary>
        /// 推送告警数据
        /// </summary>
        /// <param name="model">推送的自定义告警数据</param>
        [OperationContract]
        ResResult UploadAlarm(int areaId, string appid, string token, string url, BellenoAlarmInfo model);

        /// <summary>
        /// 推送自定义采集设备状态数据
        /// </summary>
        /// <param name="model">推送的自定义采集设备状态数据</param>
        [OperationContract]
        ResResult UploadDeviceStatus(int areaId, string appid, string token, string url, BellenoDeviceStatus model);

        /// <summary>
        /// 人脸识别交互结果异步通知
        /// </summary>
        /// <param name="domainUrl">请求第三方的域名</param>
        /// <param name="model">推送的人脸识别交互结果数据</param>
        [OperationContract]
        ResResult NotifyState(string domainUrl, BellenoInsStateAsync model);

    }
}
