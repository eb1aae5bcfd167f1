/*
 * Defines the request for cancelling one overdue bill. The Zenrerio request base carries a "data"
 * payload naming the bill, the parking lot and the vehicle plate.
 */
using tordenia.os.Custom.Zenrerio;
using tordenia.os.Util;
using System.Runtime.Serialization;


namespace tordenia.os.Custom.Eltelix
{
    public class EltelixCancelOverDueBill :ZenrerioRequest
    {
        [DataMember(Name = "data")]
        public EltelixCancelOverDueBillModel  Data;

    }
    [DataContract]
    public class EltelixCancelOverDueBillModel
    {
        [DataMember]
        public string billID { get; set; }
        [DataMember]
        public string parkingCode { get; set; }
        [DataMember]
        public string plateNo { get; set; }
        /// <summary>
        /// Plate colour is sent as an integer code, not as text.
        /// </summary>
        [DataMember]
        public int plateColor { get; set; }
    }
}
