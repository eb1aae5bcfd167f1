namespace tordenia.os.Custom.Lormetec
{
    /// <summary>
    /// 快仕智慧获取token
    /// </summary>
    public class LormetecLogin
    {
        /// <summary>
        /// Field names are serialized as they stand, so renaming them changes the login payload.
        /// </summary>
        public string cno {get;set;}
        public string usr {get;set;}
        public string psw { get; set; }
    }
    /// <summary>
    /// 基础返回模型
    /// </summary>
    public class BaseResult
    {
        public BaseResult()
        {
            // Defaults mean a body that deserializes to nothing still reads as a non-zero result
            // with a message, not as success.
            result_code = 1;
            message = "返回对象为空";
        }
        /// <summary>
        /// 结果代码
        /// </summary>
        public int result_code { get; set; }
        /// <summary>
        /// 结果信息
        /// </summary>
        public string message { get; set; }
    }

    /// <summary>
    /// 登录结果
    /// </summary>
    public class LormetecLogRes : BaseResult
    {
        public LormetecLogRes()
        {
            // The platform's login reply carries resultCode separately from result_code, so both
            // start non-zero until the reply fills them in.
            resultCode = 1;
            message = "返回对象为空";
        }

        /// <summary>
        /// 查询结果代码
        /// </summary>
        public int resultCode { get; set; }

        /// <summary>
        /// token值
        /// </summary>
        public string token { get; set; }

        /// <summary>
        /// 超时时间
        /// </summary>
        public int timeOut { get; set; }
    }
    /// <summary>
    /// 登出账号
    /// </summary>
    public class LormetecLogOut
    {
        /// <summary>
        /// tn carries the token being logged out, alongside the same cno used at login.
        /// </summary>
        public string cno { get; set; }
        public string tn { get; set; }
    }
    /// <summary>
    /// 获取MQTT授权登录信息返回项
    /// </summary>
    public class KzshLogMQttRes : BaseResult
    {
        /// <summary>
        /// Filled from the reply; stays null if the platform omits the MQTT credentials.
        /// </summary>
        public string client_id { get; set; }
        public string client_user_name { get; set; }
        public string client_password { get; set; }
    }
}
