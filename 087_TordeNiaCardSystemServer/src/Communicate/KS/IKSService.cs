using System;

namespace TordeNia.CardSystem.Server.Communicate.KS
{
    #region Enum Definetion
    /// <summary>
    /// 人员类型
    /// </summary>
    public enum KSPersonType
    {
        /// <summary>
        /// 普通员工
        /// </summary>
        staff,

        /// <summary>
        /// 临时访客
        /// </summary>
        visitor,

        /// <summary>
        /// 黑名单
        /// </summary>
        blacklist,

        /// <summary>
        /// 非本单位员工
        /// </summary>
        stranger
    }

    #endregion

    /// <summary>
    /// 数科服务
    /// </summary>
    public interface IKSService
    {
        #region 设备认证

        /// <summary>
        ///  第一步 获取登入挑战
        /// </summary>
        /// <param name="ip">设备地址</param>
        /// <returns></returns>
        /// <exception cref="Exception">登入挑战结果获取异常</exception>
        KSLoginChallengeResult LoginChallenge(string ip);

        /// <summary>
        /// 第二步 登录操作
        /// </summary>
        /// <param name="ip">设备IP判断</param>
        /// <param name="pwd">设备第三步计算得出的密码(由参数pcsn计算所得)</param>
        /// <returns></returns>
        KSLoginResult Login(string ip, string pwd);

        /// <summary>
        /// 第三部 退出登入操作
        /// </summary>
        /// <param name="ip">设备地址</param>
        /// <param name="sessionId">会话ID</param>
        /// <returns></returns>
        bool Logout(string ip, string sessionId);

        #endregion

        #region 信息查询

        /// <summary>
        /// 查询人员信息
        /// </summary>
        /// <param name="ip">设备地址</param>
        /// <param name="queryId">黑名单/白名单/权限设置标识</param>
        /// <param name="limit">每页记录条数</param>
        /// <param name="offset">偏移条数</param>
        /// <param name="sort"></param>
        /// <param name="queryString">查询条件</param>
        /// <returns></returns>
        KSQueryPersonsResult QueryPersons(string ip, string pwd, string queryId, int limit, int offset, string sort, string queryString);
        /// <summary>
        /// 查询人员信息
        /// </summary>
        /// <param name="ip">设备地址</param>
        /// <param name="queryId">黑名单/白名单/权限设置标识</param>
        /// <param name="limit">每页记录条数</param>
        /// <param name="offset">偏移条数</param>
        /// <param name="sort"></param>
        /// <param name="queryString">查询条件</param>
        /// <returns></returns>
        KSQueryPersonsResult QueryPersonsBySessionID(string ip, string sessionId, string queryId, int limit, int offset, string sort, string queryString);

        #endregion

        #region 人员操作

        /// <summary>
        /// 添加人员信息
        /// </summary>
        /// <param name="ip">设备地址</param>
        /// <param name="personInfo">人员信息</param>
        /// <returns></returns>
        KSAddPersonResult AddPerson(string ip, string pwd, KSPersonInfo personInfo);

        /// <summary>
        /// 删除单个人员信息
        /// </summary>
        /// <param name="ip">设备地址</param>
        /// <param name="pwd">设备密码</param>
        /// <param name="id">人员ID</param>
        /// <returns></returns>
        bool DeletePerson(string ip, string pwd, string id);

        /// <summary>
        /// 删除批量人员信息
        /// </summary>
        /// <param name="ip">设备地址</param>
        /// <param name="pwd">设备密码</param>
        /// <param name="ids">人员ID数组</param>
        /// <returns></returns>
        bool DeletePerson(string ip, string pwd, string[] ids);

        /// <summary>
        /// 删除批量人员信息
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="sessionId"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        bool DeletePersonBySessionID(string ip, string sessionId, string[] ids);

        /// <summary>
        /// 清除所有人员
        /// </summary>
        /// <param name="ip">设备IP地址</param>
        /// <param name="pwd">设备密码</param>
        /// <returns></returns>
        bool ClearPersons(string ip, string pwd);

        #endregion

        #region 设备操作

        /// <summary>
        /// 取回所有设备端数据
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">设备密码</param>
        /// <returns></returns>
        KSGetServerResult GetServer(string ip, string pwd);
        /// <summary>
        /// This overload takes a session ID instead of a device password, so it skips the login
        /// step. The caller must already hold a valid session, for example one returned by
        /// IKSLoginStateManager.GetSessionID. Like GetServer, it fetches the device-side data for
        /// the device at ip.
        /// </summary>
        KSGetServerResult GetServerBySessionID(string ip, string sessionId);

        /// <summary>
        /// 远程开门
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">设备密码</param>
        /// <returns></returns>
        bool RemoteOpenDoor(string ip, string pwd);

        /// <summary>
        /// 远程开门
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="pwd"></param>
        /// <param name="tip"></param>
        /// <returns></returns>
        bool RemoteOpenDoor(string ip, string pwd, KSDeviceIOTip tip);

        #endregion
    }
}
