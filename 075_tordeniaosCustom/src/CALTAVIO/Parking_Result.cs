namespace tordenia.os.Custom.CALTAVIO
{
    /// <summary>
    /// Common reply body. Callers check result_code, where 0 alone means success.
    /// </summary>
    public class ResultModel
    {
        /// <summary>
        /// 请求服务名称
        /// </summary>
        public string service { get; set; }
        /// <summary>
        /// 返回结果
        ///  0. 返回结果成功
        ///  1. 返回验证错误
        ///  2. 方法数据类型错误 
        ///  3. 服务器后台处理错误
        /// </summary>
        public int result_code { get; set; }
        /// <summary>
        /// 信息说明
        /// </summary>
        public string message { get; set; }
    }
    /// <summary>
    /// Reply to entry and exit uploads; carries the order ID that the platform assigned.
    /// </summary>
    public class ResultCarInOutModel : ResultModel
    { 
        /// <summary>
        /// 订单ID
        /// </summary>
        public string order_id { get; set; }
    }
    /// <summary>
    /// Reply to blacklist and gate-opening uploads; echoes the record ID that was sent.
    /// </summary>
    public class ResultBlackStrobeModel : ResultModel
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        public string recordid { get; set; }
    }
    /// <summary>
    /// result_code is redeclared with new, so code holding a ResultModel reference reads the base
    /// property, not this one.
    /// </summary>
    public class ResultPicFile : ResultModel
    {
        /// <summary>
        /// 返回结果
        ///  0. 返回结果成功
        ///  1. 返回验证错误
        ///  2. 方法数据类型错误 
        ///  3. 服务器后台处理错误
        /// </summary>
        public new int result_code { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public string order_id { get; set; }
    }
}
