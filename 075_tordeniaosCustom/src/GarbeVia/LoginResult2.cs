using Newtonsoft.Json;

namespace tordenia.os.Custom.GarbeVia
{
    /// <summary>
    /// 老干部from中心获取的该token用于访问其他相关接口
    /// </summary>
    public class LoginResult2
    {
        /// <summary>
        /// 老干部from中心获取的该token用于访问其他相关接口
        /// </summary>
        public string AccessToken { get; set; }
    }
}
