// Written for the build: request 0x2400 (floor control), here only with the floor-bitmap helper that the
// 0x2412 and 0x241C requests call as X2400ReqPackage.GetFloorNoHex.
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    public class X2400ReqPackage : ReqPackage
    {
        public X2400ReqPackage()
        {
            Command = (ushort)0x2400;
            ReqRes = 0x00;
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
