namespace tordenia.AlipayServices.Parking
{
    /// <summary>
    /// 共享停车平台接口返回失败的实体
    /// </summary>
    public class FailEntity
    {
        /// <summary>
        /// 返回码，4或5开头的错误
        /// </summary>
        public string code = string.Empty;
        /// <summary>
        /// 返回信息 ，请求处理的结果。如果处理失败，返回错误相关信息
        /// </summary>
        public string msg = string.Empty;
        /// <summary>
        /// 返回业务码，4或5开头的错误
        /// </summary>
        public string sub_code = string.Empty;
        /// <summary>
        /// 返回业务信息
        /// </summary>
        public string sub_msg = string.Empty;        
    }
}
