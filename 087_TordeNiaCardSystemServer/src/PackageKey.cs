namespace TordeNia.CardSystem.Server
{
    /// <summary>
    /// 包key
    /// </summary>
    public enum PackageKey
    {
        /// <summary>
        /// 版本
        /// </summary>
        Version = 0x00,

        /// <summary>
        /// 对象ID
        /// </summary>
        ObjectID = 0x01,
    }
}
