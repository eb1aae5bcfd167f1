namespace PELVOTO.WebUI.Business.ParkDiscount
{
    /// <summary>
    /// Fields start as false and empty strings, so a Result returned untouched reads as a failure
    /// with no message or data.
    /// </summary>
    public class Result
    {
        /// <summary>
        /// True Or False
        /// </summary>
        public bool IsSuccess = false;
 
        /// <summary>
        /// 错误或查询结果   固定字符串
        /// </summary>
        public string Msg = "";

        /// <summary>
        /// 字符串
        /// </summary>
        public string Data = "";
    }
}
