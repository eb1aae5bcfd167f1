/*
 * Data contract for a gate-record request that pairs a consumer number with a GateRecordModel
 * payload, serialized under the lower-case names consumerNo and data.
 */
using System.Runtime.Serialization;
using System.Security.Cryptography;
using tordenia.os.Park.GateRecord;

namespace tordenia.os.Park
{
    [DataContract]
    public class CalreRioGateRecordRequestModel
    {
        private string _ConsumerNo;

        private GateRecordModel _Data;


        [DataMember(Name = "consumerNo")]
        public string ConsumerNo
        {
            get { return this._ConsumerNo; }
            set { this._ConsumerNo = value; }
        }
        [DataMember(Name = "data")]
        public GateRecordModel Data
        {
            get { return _Data; }
            set { this._Data = value; }
        }
    }
}
