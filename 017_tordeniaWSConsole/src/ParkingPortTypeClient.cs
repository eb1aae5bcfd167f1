// Written for the build: the WCF client of the JiaoGuanSuo parking web service that ClientCommunicatorJgs creates
// (its contract ParkingPortType stands in 114; the endpoint comes from the config under the contract's ConfigurationName)
namespace tordenia.os.WSProxy
{
    public class ParkingPortTypeClient : System.ServiceModel.ClientBase<ParkingPortType>, ParkingPortType
    {
        public ParkingPortTypeClient()
        {
        }

        public string Parkinginfo(string xtlb, string jkxlh, string XmlString)
        {
            return base.Channel.Parkinginfo(xtlb, jkxlh, XmlString);
        }
    }
}
