/*
 * Data contract for a device heartbeat update. deviceId is required and always written, while gis
 * is left out of the output when it is null because EmitDefaultValue is false.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.ServiceModel;

namespace tordenia.os.Custom.RalraVia.Alarm
{
    [Serializable, DataContract]
    public class AlarmUpdateHeartData
    {

        /// <summary>
        /// 设备id
        /// </summary>	
        [DataMember(Name = "deviceId", IsRequired = true, EmitDefaultValue = true)]
        public String DeviceId { get; set; }

        /// <summary>
        /// GIS定位
        /// </summary>	
        [DataMember(Name = "gis", IsRequired = false, EmitDefaultValue = false)]
        public GisWithAllModel Gis { get; set; }
    }
}
