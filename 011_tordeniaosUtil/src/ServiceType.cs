namespace tordenia.os.Util
{
    /// <summary>
    /// 服务类型
    /// </summary>
   public enum  ServiceType
    {
        /// <summary>
        /// WebService服务
        /// </summary>
        WebService,
        /// <summary>
        /// Http服务
        /// </summary>
        HttpService
    }
}
