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
    public interface SmsDao
    {
        #region Sms Observe

        #region 查询与合计

        /// <summary>
        /// 查询端末短信
        /// </summary>
        /// <param name="condition">SmsObserveModel</param>
        /// <param name="queryFormat">DBQueryFormat</param>
        /// <returns>Sms Observe List.</returns>
        DBQueryResult<SmsObserveModel> GetSmsObserveList(SmsObserveModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 查询端末短信合计
        /// </summary>
        /// <param name="ip">ip</param>
        /// <returns>SmsObserveTotalModel</returns>
        SmsObserveTotalModel GetSmsObserveTotal(string ip);

        /// <summary>
        /// 查询端末短信合计列表.
        /// </summary>
        /// <param name="condition">SmsObserveTotalModel</param>
        /// <param name="queryFormat">DBQueryFormat</param>
        /// <returns>Sms Observe Total List.</returns>
        DBQueryResult<SmsObserveTotalModel> GetSmsObserveTotalList(
            SmsObserveTotalModel condition,
            DBQueryFormat queryFormat = null);

        #endregion

        #region 锁定查询

        /// <summary>
        /// 查询端末短信锁定情报列表.
        /// </summary>
        /// <param name="condition">SmsObserveLockSingleModel</param>
        /// <param name="queryFormat">查询格式.</param>
        /// <returns>Db Result.</returns>
        DBQueryResult<SmsObserveLockSingleModel> GetSmsObserveLockSingleList(
            SmsObserveLockSingleModel condition,
            DBQueryFormat queryFormat = null);

        /// <summary>
        /// 查询端末短信锁定情报列表.
        /// </summary>
        /// <param name="condition">SmsObserveLockAllModel</param>
        /// <param name="queryFormat">查询格式.</param>
        /// <returns>Db Result.</returns>
        DBQueryResult<SmsObserveLockAllModel> GetSmsObserveLockAllList(
            SmsObserveLockAllModel condition,
            DBQueryFormat queryFormat = null);

        #endregion

        #region 验证

        /// <summary>
        /// 最后一次短信的发送时间
        /// </summary>
        /// <returns>时间</returns>
        DateTime GetLastSmsTime();

        /// <summary>
        /// 验证登录IP
        /// </summary>
        /// <param name="ip">请求ip地址</param>
        /// <returns>Boolean</returns>
        bool CheckLoginIP(string ip);

        /// <summary>
        /// 短信发送前的验证
        /// </summary>
        /// <param name="mobile">手机号码</param>
        /// <param name="session">Session</param>
        /// <param name="ip">请求ip地址</param>
        /// <param name="intervel">时间间隔</param>
        /// <returns>Boolean</returns>
        bool CheckSmsRight(string mobile, string session, string ip, int intervel);

        #endregion

        #region 添加

        /// <summary>
        /// 添加端末短信
        /// </summary>
        /// <param name="model">SmsObserveModel</param>
        /// <returns> True/False</returns>
        bool AddSmsObserve(SmsObserveModel model);

        #endregion

        #region 删除

        /// <summary>
        /// 删除短信观察表里的记录--IP地址和指定的时间
        /// </summary>
        /// <param name="ip">ip</param>
        /// <param name="intervel">时间(单位秒)</param>
        /// <returns> True/False</returns>
        bool DeleteSmsObserve(string ip, int intervel);

        /// <summary>
        /// 删除短信观察表里的记录--IP地址
        /// </summary>
        /// <param name="ip">ip</param>
        /// <returns> True/False</returns>
        bool DeleteSmsObserve(string ip);

        #endregion

        #region 统计(合计)

        /// <summary>
        /// 统计临时sms_observe表
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <returns>统计后的结果</returns>
        int TotalSmsObserve4Single(string ip);

        /// <summary>
        /// 更新端末短信合计表
        /// </summary>
        /// <param name="model">SmsObserveTotalModel</param>
        /// <returns>Int</returns>
        int UpdateSmsObserveTotal(SmsObserveTotalModel model);

        /// <summary>
        /// 合计的锁定信息插入锁定情报表
        /// </summary>
        /// <param name="model">SmsObserveLockSingleModel</param>
        /// <returns>Int</returns>
        int AddSmsObserveLock(SmsObserveLockSingleModel model);

        /// <summary>
        /// 统计全体短信数量
        /// </summary>
        /// <param name="intervel">时间(单位秒)</param>
        /// <returns>统计全体短信数量</returns>
        int TotalSmsObserve4All(int intervel);

        /// <summary>
        /// 插入全体锁定情报表
        /// </summary>
        /// <param name="model">SmsObserveLockAllModel</param>
        /// <returns>更新后的结果</returns>
        int AddSmsObserveLock4All(SmsObserveLockAllModel model);

        /// <summary>
        /// 清空SMS_OBSERVE
        /// </summary>
        /// <returns>清空后的结果</returns>
        int ClearAddSmsObserve();

        /// <summary>
        /// 重置端末短信合计
        /// </summary>
        /// <returns>更新后的结果</returns>
        int ResetSmsObserveTotalNum();

        /// <summary>
        /// 根据Ip重置端末短信合计
        /// </summary>
        /// <param name="ip">Ip</param>
        /// <returns>更新后的结果</returns>
        int ResetSmsObserveTotalNum(string ip);

        /// <summary>
        /// 根据Ip重置端末短信合计
        /// </summary>
        /// <param name="ip">Ip</param>
        /// <returns>更新后的结果</returns>
        int ResetSmsObserveTotal(string ip);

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
