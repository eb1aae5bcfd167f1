namespace PELVOTO.Charge
{
    /// <summary>
    /// 计费过程中需要的各类信息
    /// </summary>
    public class RequestContext
    {
        /// <summary>
        /// 计费请求参数
        /// </summary>
        public Parameters Parameters { get; set; }

        /// <summary>
        /// 此次计费记录
        /// </summary>
        public IOContext IOContext { get; set; }
    }
}
