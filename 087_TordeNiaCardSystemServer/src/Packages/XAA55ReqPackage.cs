/*
 * Request with command 43605 asking for a door's current open or closed state; its one-byte
 * payload holds the door number.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 查询门禁当前开关门状态协议
    /// </summary>
    public class XAA55ReqPackage : ReqPackage
    {
        public XAA55ReqPackage()
        {
            this.ReqRes = 0;
            this.Command = 43605;
            this.Data = new byte[1];
        }

        /// <summary>
        /// 控制器1、2门
        /// </summary>
        public byte DoorNo
        {
            set { Data[0] = value; }
        }
    }
}
