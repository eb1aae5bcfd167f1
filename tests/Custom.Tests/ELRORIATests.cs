using System.Linq;
using System.Xml.Linq;
using tordenia.os.Custom.ELRORIA;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The ELRORIA vehicle-pass upload: the pass goes as its "ROOT" XML document to the SOAP operation the configured
    /// WSDL names, and the return code comes back.
    /// </summary>
    public class ELRORIATests
    {
        [Fact]
        public void VehiclePassIsPostedAsRootXml()
        {
            using (var platform = new PlatformStandIn(SoapPlatform.Reply("SendVehiclePassEx", "0")))
            {
                AppSettings.Set("ELRORIA.wsdl.address", SoapPlatform.Wsdl("SendVehiclePassEx", "xml", platform.Url + "ns"));

                string code = ObjectFactory.GetService<ELRORIAService>().SendVehiclePassEx(
                    new VehicleInfo { LICENSEKEY = "L1", KKBH = "K1", JGSK = "20260102030405", CDBH = "1", HPHM = "A12345", HPYS = "2", CPTP = " " });

                Assert.Equal("0", code);
                var sent = platform.Requests.Single();
                Assert.Equal("/ns", sent.PathAndQuery);
                XElement root = XDocument.Parse(SoapPlatform.Argument(sent.Body)).Root;
                Assert.Equal("ROOT", root.Name.LocalName);
                Assert.Equal("A12345", (string)root.Element("HPHM"));
                Assert.Equal("L1", (string)root.Element("LICENSEKEY"));
            }
        }
    }
}
