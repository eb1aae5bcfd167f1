namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// Card版本
    /// </summary>
    public enum CardVersion : byte
    {
        /// <summary>
        /// 公交版
        /// </summary>
        Bus = 0,

        /// <summary>
        /// 小安版
        /// </summary>
        Arm = 1
    }
}
