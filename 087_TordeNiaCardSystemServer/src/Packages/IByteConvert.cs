namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 转换接口标准
    /// </summary>
    public interface IByteConvert
    {
        /// <summary>
        /// 双字节转换
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        ushort TwoByteToUshort(byte[] input);

        /// <summary>
        /// 转换为双字节
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        byte[] UshortToTwoByte(ushort input);
    }
}
