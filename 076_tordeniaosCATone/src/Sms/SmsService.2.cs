using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.CATone.Sms
{
    /// <summary>
    /// 短信服务接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(SmsObserveModel))]
    [ServiceKnownType(typeof(SmsObserveTotalModel))]
    [ServiceKnownType(typeof(SmsObserveLockSingleModel))]
    [ServiceKnownType(typeof(SmsObserveLockAllModel))]
    public interface SmsService
    {
        /// <summary>
        /// 获取短信发送记录列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        [OperationContract]
        ResResult GetSmsObserveList(SmsObserveModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取发送统计列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        [OperationContract]
        ResResult GetSmsObserveTotalList(SmsObserveTotalModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取单个锁定列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        [OperationContract]
        ResResult GetSmsObserveLockSingleList(SmsObserveLockSingleModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取全部锁定列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        [OperationContract]
        ResResult GetSmsObserveLockAllList(SmsObserveLockAllModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 验证是否满足短信发送条件
        /// </summary>
        /// <param name="ip"></param>
        [OperationContract]
        ResResult CheckLoginIP(string ip);

        /// <summary>
        /// 发送条件验证
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="session"></param>
        /// <param name="ip"></param>
        /// <param name="intervel"></param>
        [OperationContract]
        ResResult CheckSmsRight(string mobile, string session, string ip, int intervel);

        /// <summary>
        /// 发送动态口令
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="model"></param>
        /// <param name="areaName"></param>
        [OperationContract]
        ResResult SendSms(int userId, SmsObserveModel model, string areaName);

        /// <summary>
        /// IP锁
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="ip"></param>
        [OperationContract]
        ResResult LockSms4Single(int userId, string ip);

        /// <summary>
        /// IP解锁
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="ip"></param>
        [OperationContract]
        ResResult UnlockSms4Single(int userId, string ip);

        /// <summary>
        /// 全部锁
        /// </summary>
        /// <param name="userId"></param>
        [OperationContract]
        ResResult LockSms4All(int userId);

        /// <summary>
        /// 全部解锁
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UnlockSms4All(int userId);
    }
}
