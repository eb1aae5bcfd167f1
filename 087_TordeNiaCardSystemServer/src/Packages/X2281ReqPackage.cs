/*
 * Packet 0x2281, whose constructor fixes Status at 0 and ReqRes at 2, the value Package documents
 * as an active upload.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 控制终端上传通信参数
    /// </summary>
    public class X2281ReqPackage : ResPackage
    {
        public X2281ReqPackage()
            : base()
        {
            Status = (byte)0;
            ReqRes = (byte)2;
            Command = 0x2281;
        }
    }
}
