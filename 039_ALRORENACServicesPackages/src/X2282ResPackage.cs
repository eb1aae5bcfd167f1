// Written for the build: response 0x2282 of an elevator controller, as ALROREN.AC.Monitor reads it. It is the
// access card record of TordeNia.CardSystem.Server (same bytes); the elevator calls the channel its floor and
// the reader's door type its open mode.
namespace ALROREN.AC.Services.Packages
{
    public class X2282ResPackage : TordeNia.CardSystem.Server.Packages.Acss.X2282ResPackage
    {
        /// <summary>
        /// 楼层（继电器号）
        /// </summary>
        public byte Floor
        {
            get { return ChannelNo; }
        }

        /// <summary>
        /// 开门方式
        /// </summary>
        public byte OpenMode
        {
            get { return DoorType; }
        }
    }
}
