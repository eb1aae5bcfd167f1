namespace TordeNia.CardSystem.Server.Dog
{
    /// <summary>
    /// Debug时使用的“狗”类型
    /// </summary>
    public enum DogType
    {
        /// <summary>
        /// 未定义
        /// </summary>
        Undefined,

        /// <summary>
        /// 真实的“狗”
        /// </summary>
        PhysicalDog,

        /// <summary>
        /// 虚拟的“狗”
        /// </summary>
        Cat
    }
}
