/*
 * Defines the two-digit result codes that the platform returns for pushed data, plus a lookup that
 * turns a code into its Chinese description.
 */
namespace tordenia.os.Custom.JiaoGuanSuo
{
    /// <summary>
    /// 接收推送
    /// 平台数据上报推送成功状态
    /// </summary>
    public class JGSResponseStatus
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const string Success = "01";

        /// <summary>
        /// 数据格式错误
        /// </summary>
        public const string DateFormatError = "02";

        /// <summary>
        /// 系统id未注册
        /// </summary>
        public const string SystemIdNotRegister = "03";

        /// <summary>
        /// 授权码有误
        /// </summary>
        public const string AuthorizationCodeError = "04";

        /// <summary>
        /// 返回推送成功状态描述
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string ToString(string status)
        {
            // The switch has no default branch, so any other code, such as "05", and a null status
            // both return an empty string.
            string result = string.Empty;

            switch (status)
            {
                case JGSResponseStatus.Success:
                    result = "成功";
                    break;
                case JGSResponseStatus.DateFormatError:
                    result = "数据格式错误";
                    break;
                case JGSResponseStatus.SystemIdNotRegister:
                    result = "系统id未注册";
                    break;
                case JGSResponseStatus.AuthorizationCodeError:
                    result = "授权码有误";
                    break;
            }
            return result;
        }
    }
}
