using System;

namespace TordeNia.CardSystem.Server.Packages.Acss
{ 
    /// <summary>
    /// 门状态变化
    /// </summary>
    public class X2200ReqPackage : ReqPackage
    {
        /// <summary>
        /// 构造
        /// </summary>
        public X2200ReqPackage()
        {
            // The data field is two bytes: the door number, then the state.
            this.ReqRes = 0;
            this.Command = 0x2200; 
            this.Data = new Byte[2];
        }

        /// <summary>
        /// 门号
        /// </summary>
        public Byte DoorNo
        {
            set 
            {
                this.Data[0] = value;
            }
        }

        /// <summary>
        /// 状态   0x1 开门 0x4 关门 0x5 门空置
        /// </summary>
        public Byte DoorState
        {
            set 
            {
                this.Data[1] = value;
            }
        }
    }
}
