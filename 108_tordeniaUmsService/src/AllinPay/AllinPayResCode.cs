/*
 * Holds this channel's response code constants and maps a code to a system status, where 0 means
 * success and 1 means anything else.
 */
namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// 通联响应代码
    /// </summary>
    public class AllinPayResCode
    {

        #region 成功（没有明确错误原因）
        /// <summary>
        /// 成功
        /// </summary>
        public const string SUCCESS = "SUCCESS";

        /// <summary>
        /// 失败（没有明确错误原因）
        /// </summary>
        public const string FAIL = "FAIL";
        public const string TSUCCESS = "0000";
        public const string TFAIL = "3999";
        #endregion

        public static int ToSystemCode(string code)
        {

            // Only "SUCCESS" maps to 0; "0000", "FAIL", null or any other text leaves the result
            // at 1.
            int sysCode = 1;
            switch (code)
            {
                case SUCCESS:
                    sysCode = 0;
                    break;
            }
            return sysCode;
        }

    }
}
