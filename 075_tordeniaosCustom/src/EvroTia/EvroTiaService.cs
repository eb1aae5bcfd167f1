/*
 * Exposes two WCF operations that each take one XML string and return a string, leaving parsing
 * and the reply format to the implementation.
 */
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using tordenia.os.Pub.Device;
using Org.BouncyCastle.Utilities.Encoders;

namespace tordenia.os.Custom.EvroTia
{
    [ServiceContract]
    public interface EvroTiaService
    {
        [OperationContract]
        string WorkerPaiBanInfo(string xml);
        [OperationContract]
        string CurInHospPatient(string xml); 
    }
}
