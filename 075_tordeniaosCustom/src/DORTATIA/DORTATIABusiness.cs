using System;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.DORTATIA
{
    /// <summary>
    /// The vehicle-pass platform's SOAP service (ThirdBayonetService, as its WSDL describes it): each call sends one
    /// XML document as text and reads the XML document ("root": code, message, sessionId) it answers.
    /// </summary>
    public class DORTATIABusiness : DORTATIAService
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        /// <summary>
        /// Logs in with the configured user (loginParam); the answer carries the session later uploads send
        /// </summary>
        public InitSystemRoot InitSystem()
        {
            string endpoint = DORTATIAConfig.HostAddress;
            loginParam login = new loginParam
            {
                // cmsUrl ("cms访问ip"): the host of the configured platform address
                cmsUrl = string.IsNullOrEmpty(endpoint) ? "" : new Uri(endpoint).Host,
                userName = DORTATIAConfig.UserName,
                passwd = DORTATIAConfig.Password
            };
            string reply = WsdlSoapClient.Call(DORTATIAConfig.WSDLAddress, endpoint, "InitSystem", ObjectFactory.XmlSerialize(login, Utf8, true));
            return ObjectFactory.XmlDataDeserialize<InitSystemRoot>(reply);
        }

        /// <summary>
        /// Uploads one vehicle pass; code "0" is success
        /// </summary>
        public BaseRoot InsertVehicleInfo(VehicleInfo vehicleInfo)
        {
            string reply = WsdlSoapClient.Call(DORTATIAConfig.WSDLAddress, DORTATIAConfig.HostAddress, "InsertVehicleInfo", ObjectFactory.XmlSerialize(vehicleInfo, Utf8, true));
            return ObjectFactory.XmlDataDeserialize<BaseRoot>(reply);
        }
    }
}
