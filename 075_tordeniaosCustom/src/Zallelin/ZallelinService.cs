/*
 * Two WCF operations, both returning ZallelinResponse: GetToken takes only an app name, and
 * UpLoadParkLot takes a ZallelinRequest whose contents define the upload.
 */
using System.Web;
using System.Security.Cryptography;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;
using tordenia.os.Util;
using tordenia.os.Pub.Device;
using Newtonsoft.Json.Serialization;

namespace tordenia.os.Custom.Zallelin
{
    [ServiceContract]
    public interface ZallelinService
    {
        [OperationContract]
        ZallelinResponse GetToken(string appName);

        [OperationContract]
        ZallelinResponse UpLoadParkLot(ZallelinRequest request);
    }
}
