/*
 * Plain data holder for one whitelisted plate: an ID, a lane number and the plate text, each kept
 * in its own backing field.
 */
namespace TordeNia.ParkLotSystem.Server.SDK
{
    public class WhiteListInfo
    {
        private int _Id;
        public int ID
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private int _Lane;
        public int Lane
        {
            get { return _Lane; }
            set { _Lane = value; }
        }
        private string _licensePlate;
        public string LicensePlate
        {
            get { return _licensePlate; }
            set { _licensePlate = value; }
        }
    }
}
