/*
 * Result container whose datas list nests further ResultData items. KnownType registers DeviceInfo
 * and DeviceStatusInfo with the DataContract serializer, and EmitDefaultValue=false leaves datas
 * out when it is null.
 */
using tordenia.os.Custom.CyveLia.Device;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia
{
    [DataContract]
    [KnownType(typeof(DeviceInfo))]
    [KnownType(typeof(DeviceStatusInfo))]
    public class ResultData
    {
        [DataMember(Name = "datas", EmitDefaultValue = false)]
        public List<ResultData> List { get; set; }

        public ResultData()
        {

        }
    }
}
