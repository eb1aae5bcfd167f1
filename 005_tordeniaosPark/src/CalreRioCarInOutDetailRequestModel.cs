/*
 * Request body for syncing one car in/out detail record, serialized with the lowercase names
 * consumerNo and data.
 */
using tordenia.os.Pub.Sync.Car;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park
{
    /// <summary>
    /// 车辆记录同步参数
    /// </summary>
    [DataContract]
    public class CalreRioCarInOutDetailRequestModel
    {

        [DataMember(Name = "consumerNo")]
        public String ConsumerNo { get; set; }

        [DataMember(Name = "data")]
        public CarInOutDetailModel Data { get; set; }
    }

}
