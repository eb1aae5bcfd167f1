namespace TordeNia.CardSystem.Server.Packages.Acss
{
    /// <summary>
    /// 查询卡信息总数
    /// (对应设备命令)CARD_TOTALNUM_COMMAND
    /// </summary>
    public class X6601ReqPackage : ReqPackage
    {
        /// <summary>
        /// 构造
        /// </summary>
        public X6601ReqPackage()
        {
            // This request has no data field; only the command is sent.
            this.ReqRes = 0;
            this.Command = 0x6601; 
        }
    }
}
