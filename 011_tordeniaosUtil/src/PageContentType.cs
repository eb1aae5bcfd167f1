namespace tordenia.os.Util
{
    /// <summary>
    /// 表单类型
    /// </summary>
    public enum PageContentType
    {
        /// <summary>
        /// Json方式
        /// </summary>
        Json=0,

        /// <summary>
        /// 参数列表方式
        /// </summary>
        UrlParams=1,
    }
}
