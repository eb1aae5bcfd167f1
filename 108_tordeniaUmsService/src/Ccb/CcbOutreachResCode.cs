/*
 * Holds this channel's response codes and turns them into the system's integer error flag, where
 * only the success code becomes 0.
 */
using System.Web;

namespace tordenia.UmsService.Ccb
{
    public class CcbOutreachResCode
    {
        /// <summary>
        /// 建行成功响应
        /// </summary>
        public const string SUCCESS = "000000";

        /// <summary>
        /// 转化为系统标记错误代码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static int ToSystemCode(string code)
        {
            // Any other code, including ERROR, null or an unknown value, leaves the flag at 1.
            int error_code = 1;
            switch (code)
            {
                case SUCCESS:
                    error_code = 0;
                    break;
            }
            return error_code;
        }
        /// <summary>
        /// 失败响应
        /// </summary>
        public const string ERROR = "11";
    }
}
