/*
 * Uploads one IO record as a raw JObject with its data type and IO type.
 */
using System.ServiceModel;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Tellelia
{
    [ServiceContract]
    public interface TelleliaService
    {
        [OperationContract]
		ResResult UploadIoRecord(JObject record, int datatype, int iotype);
	}
}
