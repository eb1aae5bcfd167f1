using System.Text;
using tordenia.os.Custom.DORTATIA;
using tordenia.os.Util;

namespace tordenia.os.Custom.ELRORIA
{
    /// <summary>
    /// The government platform's SOAP service (as the configured WSDL describes it): a vehicle pass goes as its XML
    /// document ("ROOT") in text; the answer is the return code ("0" success).
    /// </summary>
    public class ELRORIABusiness : ELRORIAService
    {
        public string SendVehiclePassEx(VehicleInfo vehicleInfo)
        {
            string xml = ObjectFactory.XmlSerialize(vehicleInfo, new UTF8Encoding(false), true);
            return WsdlSoapClient.Call(ELRORIAConfig.WSDLAddress, null, "SendVehiclePassEx", xml);
        }
    }
}
