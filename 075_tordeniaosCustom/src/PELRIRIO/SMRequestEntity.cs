/*
 * Base request holding the request id and car park id, which derived requests inherit.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELRIRIO
{
    [DataContract]
    [Serializable]
    public class SMRequestEntity
    {
        /// <summary>
        /// Both ids start as empty strings, and EmitDefaultValue true keeps them in the output even
        /// when unset.
        /// </summary>
        public SMRequestEntity()
        {
            request_id = "";
            car_park_id = "";
        }
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string request_id { get; set; }
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string car_park_id { get; set; }
    }
}
