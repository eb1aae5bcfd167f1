namespace tordenia.os.Util
{
    /// <summary>
    /// 短信发送接口
    /// </summary>
    public abstract class SmsSender
    {
        /// <summary>
        /// 是否停用短信服务
        /// </summary>
        public static bool IsStopSmsService { get; set; }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="mobiles">接收的手机号,如：111,222 ，111</param>
        /// <param name="smsText">短信内容</param>
        /// <returns></returns>
        public abstract ResResult Send(string mobiles, string smsText);
    }
}
