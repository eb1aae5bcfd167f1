/*
 * Request with command 21930 reporting a door's state: byte 0 holds the door number and byte 1 the
 * state, both write-only.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 门禁告知软件开关门状态协议
    /// </summary>
    public class X55AAReqPackage : ReqPackage
    {
        public X55AAReqPackage()
        {
            this.ReqRes = 0;
            this.Command = 21930;
            this.Data = new byte[2];
        }

        /// <summary>
        /// 控制器1、2门
        /// </summary>
        public byte DoorNo
        {
            set { Data[0] = value; }
        }

        /// <summary>
        /// 0关闭 1开启
        /// </summary>
        public byte DoorState
        {
            set { Data[1] = value; }
        }
    }
}
