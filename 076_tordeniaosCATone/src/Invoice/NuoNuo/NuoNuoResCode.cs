namespace tordenia.os.CATone.Invoice.NuoNuo
{
   /// <summary>
    /// 诺诺返回码
    /// </summary>
    public  class NuoNuoResCode
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const string Success = "0000";
        /// <summary>
        /// 必填款项不能为空//系统异常，联系诺诺网技术支持
        /// </summary>
        public const string ParameterError = "9999";
        /// <summary>
        /// 请求过程中发生未知错误
        /// </summary>
        public const string SystemError = "9009";
        /// <summary>
        /// 签名校验失败
        /// </summary>
        public const string SignError = "4000";
        /// <summary>
        /// 订单为空或者无效的订单
        /// </summary>
        public const string OrderError = "400";
    }
}
