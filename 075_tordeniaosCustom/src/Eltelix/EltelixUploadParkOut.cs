using tordenia.os.Custom.Zenrerio;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// 场库出场记录上传 (written for the build on the pattern of EltelixUploadParkingState: the request
    /// ClientCommunicatorEltelix sends through EltelixService.UploadCarOutData, its record under "data")
    /// </summary>
    [DataContract]
    public class EltelixUploadParkOut : ZenrerioRequest
    {
        [DataMember(Name = "data")]
        public UploadCarOutDataModel Data;
    }
}
