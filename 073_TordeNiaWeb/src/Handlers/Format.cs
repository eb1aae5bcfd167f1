namespace TordeNia.Web.Handlers
{
    /// <summary>
    /// 参数格式 
    /// </summary>
    
    public enum Format
    {
        /// <summary>
        /// 字符串
        /// </summary>
        Plain,
        /// <summary>
        /// 静态类型
        /// </summary>
        Json,
        /// <summary>
        /// 动态类型
        /// </summary>
        Dynamic
    }
}
