// Written for the build: request 0x2400 (floor control) with the floor-bitmap helper that the 0x2412 and 0x241C
// requests call as X2400ReqPackage.GetFloorNoHex, and the fields ALROREN.AC.Monitor sets. The byte layout is
// assumed (no source names it): control type, 8 floor-bitmap bytes, open time in seconds.
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    public class X2400ReqPackage : ReqPackage
    {
        public X2400ReqPackage()
        {
            Command = (ushort)0x2400;
            ReqRes = 0x00;
            Data = new byte[10];
        }

        /// <summary>
        /// 控制类型
        /// </summary>
        public byte CtrlType
        {
            get { return Data[0]; }
            set { Data[0] = value; }
        }

        /// <summary>
        /// 楼层号（逗号分隔），写成 8 字节楼层位图
        /// </summary>
        public string FloorNo
        {
            set { GetFloorNoHex(value, "1", "00000000").CopyTo(Data, 1); }
        }

        /// <summary>
        /// 开放时间（秒）
        /// </summary>
        public int OpenTime
        {
            get { return Data[9]; }
            set { Data[9] = (byte)value; }
        }

        /// <summary>
        /// 8 floor bytes, one bit per floor (64 floors). Every floor starts at the bits of fillString
        /// (one 8-character group per byte); each floor listed in FloorNo (comma separated) gets state
        /// ("0" or "1"). Floor 1 is the lowest bit of byte 0, as in X2411ReqPackage's floor layout.
        /// </summary>
        public static byte[] GetFloorNoHex(string FloorNo, string state, string fillString)
        {
            string floorStr = "";
            for (int j = 0; j < 8; j++)
            {
                floorStr += fillString;
            }
            foreach (string floor in FloorNo.Split(','))
            {
                int n = System.Convert.ToInt32(floor);
                int index = ((n - 1) / 8) * 8 + (7 - (n - 1) % 8);
                floorStr = floorStr.Substring(0, index) + state + floorStr.Substring(index + 1);
            }
            return X2411ReqPackage.StringToBytes(floorStr);
        }
    }
}
