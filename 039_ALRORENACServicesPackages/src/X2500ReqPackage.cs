// Written for the build: request 0x2500 to a floor selector, with the fields ALROREN.AC.Monitor sets. The byte
// layout is assumed (no source names it): selector channel, the floor to light, then an 8-byte floor bitmap of
// the floors to open.
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    public class X2500ReqPackage : ReqPackage
    {
        public X2500ReqPackage()
        {
            Command = (ushort)0x2500;
            ReqRes = 0x00;
            Data = new byte[10];
        }

        /// <summary>
        /// 楼层选择器通道号
        /// </summary>
        public byte ChannelNo
        {
            get { return Data[0]; }
            set { Data[0] = value; }
        }

        /// <summary>
        /// 点亮的楼层
        /// </summary>
        public byte ShowLightFloorNo
        {
            get { return Data[1]; }
            set { Data[1] = value; }
        }

        /// <summary>
        /// 开放的楼层（逗号分隔），写成 8 字节楼层位图
        /// </summary>
        public string OpenFloorNo
        {
            set { X2400ReqPackage.GetFloorNoHex(value, "1", "00000000").CopyTo(Data, 2); }
        }
    }
}
