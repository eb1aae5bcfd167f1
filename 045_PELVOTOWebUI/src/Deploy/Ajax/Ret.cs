namespace PELVOTO.WebUI.Deploy.Ajax
{
    /// <summary>
    /// Result envelope; Error is meaningful when Success is false.
    /// </summary>
    public class Ret
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// 结果
        /// </summary>
        public object Record { get; set; }
    }
}
