using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{

#region 服务接口

    /// <summary>
    /// 摇一摇服务接口类
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(ShakeModel))]
    [ServiceKnownType(typeof(ShakeAreaModel))]
    [ServiceKnownType(typeof(ShakeDeviceModel))]
    public partial interface ShakeService
    {
        /// <summary>
        /// 用于摇一摇注册
        /// </summary>
        /// <param name="areaId">登录车场ID</param>
        /// <param name="userId">登录用户ID</param>
        /// <param name="mobile">车位管理员手机号</param>
        /// <param name="deviceSN">服务终端SN号</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult RegisterShake(int areaId, int userId, string mobile, string deviceSN);

        /// <summary>
        /// 重新检索已经注册的ShakeID
        /// </summary>
        /// <param name="userId">登录用户ID</param>
        /// <param name="mobile">车位管理员手机号</param>
        /// <param name="deviceSN">服务终端SN号</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult RetrieveShake(int userId, string mobile, string deviceSN);

        /// <summary>
        /// 获取单条Shake信息
        /// </summary>
        /// <param name="shakeId">ShakeId</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetShake(int shakeId);

        /// <summary>
        /// 获取ShakeId
        /// </summary>
        /// <param name="userId">登录用户ID</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetShakeByUserID(int userId);

        /// <summary>
        /// 获取指定用户下的车场列表
        /// </summary>
        /// <param name="userId">登录用户ID</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetShakeAreaList(int userId);

        /// <summary>
        /// 发送短信验证码.
        /// </summary>
        /// <param name="mobile">手机号码</param>
        /// <param name="smsType">短信类型</param>
        /// <returns>成功与否/returns>
        [OperationContract]
        ResResult SendMobileAuthNo(string mobile, SmsType smsType);

        /// <summary>
        /// 校验短信验证码.
        /// </summary>
        /// <param name="mobile">手机号码.</param>
        /// <param name="authNo">认证码</param>
        /// <returns>成功与否/returns>
        [OperationContract]
        ResResult ValidateMobileAuthNo(string mobile, string authNo);

        /// <summary>
        /// 执行摇一摇时，判断界面上停车场管理员手机号码是否唯一
        /// </summary>
        /// <param name="userId">登录用户id</param>
        /// <param name="mobile">车场管理员手机号</param>
        /// <returns>操作结果.</returns>
        [OperationContract]
        ResResult ValidateMobileUnique(int userId, string mobile);

        /// <summary>
        /// 获取一设备列表 通过userId查询
        /// </summary>
        /// <param name="userId">登录用户昵称</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetShakeDeviceListByUserID(int userId);

        /// <summary>
        /// 获取设备列表 通过bdId查询
        /// </summary>
        /// <param name="bdidList">百度设备ID列表</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetShakeDeviceList(string[] bdidList);

        /// <summary>
        /// 更新摇一摇设备Bd列表
        /// </summary>
        /// <param name="areaId">车场ID/param>
        /// <param name="deviceList">设备列表</param>
        /// <returns>更新后的结果</returns>
        [OperationContract]
        ResResult UpdateShakeDevice(int areaId, List<ShakeDeviceModel> deviceList);
    }

    #endregion
}
