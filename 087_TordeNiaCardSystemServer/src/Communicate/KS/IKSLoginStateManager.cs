using System;

namespace TordeNia.CardSystem.Server.Communicate.KS
{
    /// <summary>
    /// 登入状态管理
    /// </summary>
    public interface IKSLoginStateManager : IDisposable
    {
        /// <summary>
        /// 获取登入状态
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="pwd">设备密码</param>
        /// <returns>返回登入状态，失败返回NULL</returns>
        string GetSessionID(string ip, string pwd);

        /// <summary>
        /// 获取登入信息
        /// </summary>
        /// <param name="ip">设备IP地址</param>
        /// <param name="pwd">设备密码</param>
        /// <returns>返回登入信息，失败返回NULL</returns>
        KSLoginInfo Login(string ip, string pwd);

        /// <summary>
        /// 登出设备，如果失败会报异常
        /// </summary>
        /// <param name="ip">设备IP地址</param>
        void Logout(string ip);
    }
}
