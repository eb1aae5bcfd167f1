using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Sms
{
    #region 接口

    /// <summary>
    /// SmsDao
    /// </summary>
    public partial interface SmsDao
    {

#region Sms Observe
#region 查询与合计
#endregion
#region 锁定查询
#endregion
#region 验证
#endregion
#region 添加
#endregion
#region 删除
#endregion
#region 统计(合计)

        #endregion

        #endregion
    }

    /// <summary>
    /// 短信客户端服务接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(SmsObserveModel))]
    [ServiceKnownType(typeof(SmsObserveTotalModel))]
    [ServiceKnownType(typeof(SmsObserveLockSingleModel))]
    [ServiceKnownType(typeof(SmsObserveLockAllModel))]
    public partial interface SmsService
    {
        #region 查询端末短信

        /// <summary>
        /// 查询端末短信
        /// </summary>
        /// <param name="condition">SmsObserveModel</param>
        /// <param name="queryFormat">DBQueryFormat</param>
        /// <returns>Sms Observe List.</returns>
        [OperationContract]
        ResResult GetSmsObserveList(SmsObserveModel condition, DBQueryFormat queryFormat = null);

        #endregion

        #region 查询端末短信合计列表

        /// <summary>
        /// 查询端末短信合计
        /// </summary>
        /// <param name="condition">SmsObserveTotalModel</param>
        /// <param name="queryFormat">DBQueryFormat</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetSmsObserveTotalList(SmsObserveTotalModel condition, DBQueryFormat queryFormat = null);

        #endregion

        #region 查询端末短信端末锁定情报

        /// <summary>
        /// 查询端末短信锁定情报列表.
        /// </summary>
        /// <param name="condition">SmsObserveLockSingleModel</param>
        /// <param name="queryFormat">查询格式.</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetSmsObserveLockSingleList(SmsObserveLockSingleModel condition, DBQueryFormat queryFormat = null);

        #endregion

        #region 查询端末短信全体锁定情报

        /// <summary>
        /// 查询端末短信锁定情报列表.
        /// </summary>
        /// <param name="condition">SmsObserveLockAllModel</param>
        /// <param name="queryFormat">查询格式.</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetSmsObserveLockAllList(SmsObserveLockAllModel condition, DBQueryFormat queryFormat = null);

        #endregion

        #region 验证

        /// <summary>
        /// 验证登录IP
        /// </summary>
        /// <param name="ip">请求IP地址</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult CheckLoginIP(string ip);

        /// <summary>
        /// 短信发送前的验证
        /// </summary>
        /// <param name="mobile">手机号码</param>
        /// <param name="session">Session</param>
        /// <param name="ip">请求ip地址</param>
        /// <param name="intervel">时间间隔</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult CheckSmsRight(string mobile, string session, string ip, int intervel);

        #endregion

        #region 发送

        /// <summary>
        /// 发送普通短信
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="model">SmsObserveModel</param>
        /// <param name="areaName">车场名称</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult SendSms(int userId, SmsObserveModel model, string areaName);

        /// <summary>
        /// 锁定单个运营管理系统的短信（生成锁定情报）
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="ip">Ip</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult LockSms4Single(int userId, string ip);

        /// <summary>
        /// 解除呆滞端末的锁定
        /// 1.删除OS_SMS_OBSERVE_LOCK记录
        /// 2.更新OS_SMS_OBSERVE_TOTAL的数据复位（短信计算总量清零；锁定FLG复位）
        /// 3.更新SMS_OBSERVE的数据(FLG待发送-->已发送)
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="ip">Ip</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult UnlockSms4Single(int userId, string ip);

        /// <summary>
        /// 停止发送短信（生成全体锁定情报）
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult LockSms4All(int userId);


        /// <summary>
        /// 解除短信发送WEB服务器的发送锁定
        /// 1.检查OS_SMS_OBSERVE_LOCK记录是否存在
        /// 2.如果存在，启动短信发送监控的的批处理 删除OS_SMS_OBSERVE_LOCK记录
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult UnlockSms4All(int userId);

        #endregion
    }

    #endregion
}
