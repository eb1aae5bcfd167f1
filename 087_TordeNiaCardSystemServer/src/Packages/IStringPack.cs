namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 报文封装或解封接口
    /// </summary>
    public interface IStringPack
    {
        /// <summary>
        /// 报文封装
        /// </summary>
        /// <param name="data">报文数据</param>
        /// <returns>包文</returns>
        /// <remarks>完成包头，包体，包尾的序列化，以及包头和包尾值的校验填充</remarks>
        string Pack(Package data);

        /// <summary>
        /// 报文解封
        /// </summary>
        /// <param name="package">报文数据</param>
        /// <returns>报文实体</returns>
        Package UnPack(string package);
    }
}
