using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{
    /// <summary>
    /// 摇车服务接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(ShakeModel))]
    [ServiceKnownType(typeof(ShakeAreaModel))]
    [ServiceKnownType(typeof(ShakeDeviceModel))]
    public interface ShakeService
    {
        /// <summary>
        /// 登记摇手机&车牌
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="mobile"></param>
        /// <param name="deviceSN"></param>
        [OperationContract]
        ResResult RegisterShake(int areaId, int userId, string mobile, string deviceSN);

        /// <summary>
        /// 找回摇手机&车牌
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="mobile"></param>
        /// <param name="deviceSN"></param>
        [OperationContract]
        ResResult RetrieveShake(int userId, string mobile, string deviceSN);

        /// <summary>
        /// 获取摇车账户
        /// </summary>
        /// <param name="shakeId"></param>
        [OperationContract]
        ResResult GetShake(int shakeId);

        /// <summary>
        /// 获取摇车账户信息
        /// </summary>
        /// <param name="userId"></param>
        [OperationContract]
        ResResult GetShakeByUserID(int userId);

        /// <summary>
        /// 获取摇车账户车场列表
        /// </summary>
        /// <param name="userId"></param>
        [OperationContract]
        ResResult GetShakeAreaList(int userId);

        /// <summary>
        /// 发送手机验证码
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="smsType"></param>
        [OperationContract]
        ResResult SendMobileAuthNo(string mobile, SmsType smsType);

        /// <summary>
        /// 验证手机验证码
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="authNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ValidateMobileAuthNo(string mobile, string authNo);

        /// <summary>
        /// 验证手机号是否唯一
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="mobile"></param>
        [OperationContract]
        ResResult ValidateMobileUnique(int userId, string mobile);

        /// <summary>
        /// 获取摇车账户车场设备
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetShakeDeviceListByUserID(int userId);

        /// <summary>
        /// 获取摇车账户车场设备
        /// </summary>
        /// <param name="bdidList"></param>
        [OperationContract]
        ResResult GetShakeDeviceList(string[] bdidList);

        /// <summary>
        /// 更新车场设备
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="deviceList"></param>
        [OperationContract]
        ResResult UpdateShakeDevice(int areaId, List<ShakeDeviceModel> deviceList);
    }
}
