namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// 错误信息
    /// </summary>
    public class ErrorInfo
    {

        /// <summary>
        /// 属性
        /// </summary>
        public string Property { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Message { get; set; }

    }
}
