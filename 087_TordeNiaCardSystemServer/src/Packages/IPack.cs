namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 报文封装或解封接口
    /// Converts between Package objects and wire bytes or text.
    /// </summary>
    public interface IPack
    {
        /// <summary>
        /// 报文封装
        /// </summary>
        /// <param name="data">报文数据</param>
        /// <returns>包文</returns>
        /// <remarks>完成包头，包体，包尾的序列化，以及包头和包尾值的校验填充</remarks>
        byte[] Pack(Package data);

        /// <summary>
        /// 报文解封
        /// </summary>
        /// <param name="package">报文数据</param>
        /// <returns>报文实体</returns>
        Package UnPack(byte[] package);

        /// <summary>
        /// 报文解封
        /// </summary>
        /// <param name="package">报文数据</param>
        /// <param name="pos">报文位置</param>
        /// <returns>报文</returns>
        Package UnPack(byte[] package, ref int pos);

        /// <summary>
        /// 报文解封（Mqtt中不进行转码解析，避免编码解析失败，且Base64加JSON下不存在特殊字符）
        /// </summary>
        /// <param name="message">报文数据</param>
        /// <returns>报文实体</returns>
        Package UnPack(string message);
    }
}
