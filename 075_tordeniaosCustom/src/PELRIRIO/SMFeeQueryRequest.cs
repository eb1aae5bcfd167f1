/*
 * Request body for a fee query. It extends the shared request entity with a required parking type
 * and an optional plate number and channel.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELRIRIO
{
    [DataContract]
    [Serializable]
    public class SMFeeQueryRequest : SMRequestEntity
    {
        /// <summary>
        /// The base constructor runs first and already empties the ids. This constructor sets
        /// parking_type to 0.
        /// </summary>
        public SMFeeQueryRequest()
        {
            car_park_id = "";
            parking_type = 0;
            request_id = "";
        }


        [DataMember(IsRequired = true, EmitDefaultValue = true)] 
        public int parking_type { get; set; }

        /// <summary>
        /// Because EmitDefaultValue is false, a null plate or channel is left out of the output
        /// rather than sent as null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)] 
        public string license_plate_number { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)] 
        public string channel_id { get; set; }
    }
}
