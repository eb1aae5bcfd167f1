using tordenia.os.Util;

namespace tordenia.os.CATone.Sms
{
    /// <summary>
    /// 短信服务数据库操作接口
    /// </summary>
    public partial interface SmsDao
    {
        /// <summary>
        /// 获取短信记录
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        DBQueryResult<SmsObserveModel> GetSmsObserveList(SmsObserveModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取统计记录
        /// </summary>
        /// <param name="ip"></param>
        SmsObserveTotalModel GetSmsObserveTotal(string ip);

        /// <summary>
        /// 获取动态口令发送统计
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        DBQueryResult<SmsObserveTotalModel> GetSmsObserveTotalList(SmsObserveTotalModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// (单)禁用记录
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        DBQueryResult<SmsObserveLockSingleModel> GetSmsObserveLockSingleList(SmsObserveLockSingleModel condition,
            DBQueryFormat queryFormat = null);

        /// <summary>
        /// (全)禁用记录
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        DBQueryResult<SmsObserveLockAllModel> GetSmsObserveLockAllList(SmsObserveLockAllModel condition,
            DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取最后发送成功的短信发送时间
        /// </summary>
        System.DateTime GetLastSmsTime();

        /// <summary>
        /// 是否在白名单上
        /// </summary>
        /// <param name="ip"></param>
        bool CheckLoginIP(string ip);

        /// <summary>
        /// 是否有动态口令发送权限
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="session"></param>
        /// <param name="ip"></param>
        /// <param name="intervel"></param>
        bool CheckSmsRight(string mobile, string session, string ip, int intervel);

        /// <summary>
        /// 发送记录登记
        /// </summary>
        /// <param name="model"></param>
        bool AddSmsObserve(SmsObserveModel model);

        /// <summary>
        /// 短信发送记录删除
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="intervel"></param>
        bool DeleteSmsObserve(string ip, int intervel);

        /// <summary>
        /// 短信发送记录删除
        /// </summary>
        /// <param name="ip"></param>
        bool DeleteSmsObserve(string ip);

        /// <summary> 
        /// (单)动态口令发送验证
        /// </summary>
        /// <param name="ip"></param>
        int TotalSmsObserve4Single(string ip);

        /// <summary>
        /// 更新动态口令发送统计
        /// </summary>
        /// <param name="model"></param>
        int UpdateSmsObserveTotal(SmsObserveTotalModel model);

        /// <summary>
        /// (单)锁定
        /// </summary>
        /// <param name="model"></param>
        int AddSmsObserveLock(SmsObserveLockSingleModel model);

        /// <summary>
        /// (全)动态口令发送验证
        /// </summary>
        /// <param name="intervel"></param>
        int TotalSmsObserve4All(int intervel);

        /// <summary>
        /// (全)锁定
        /// </summary>
        /// <param name="model"></param>
        int AddSmsObserveLock4All(SmsObserveLockAllModel model);

        /// <summary> 
        /// 验证成功清楚发送记录
        /// </summary>
        int ClearAddSmsObserve();

        /// <summary>
        ///  重置发送总量
        /// </summary>
        /// <returns></returns>
        int ResetSmsObserveTotalNum();

        /// <summary>
        /// 重置发送总量
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        int ResetSmsObserveTotalNum(string ip);

        /// <summary>
        /// 重置IP总量统计
        /// </summary>
        /// <param name="ip">如果IP为空则都重置</param>
        /// <returns></returns>
        int ResetSmsObserveTotal(string ip);
    }
}
