/*
 * Data contract holding one long serialized as srvTime; the empty constructor leaves it 0 until
 * the serializer or caller sets it.
 */
using System.Runtime.Serialization;

/**
 * 停车查询
 */

namespace tordenia.os.Custom.Valvotor
{
    [DataContract]
    public class ParkingInfoResData
    {
        private long srvTime;

        [DataMember(Name = "srvTime")]
        public long SrvTime
        {
            set { srvTime = value; }
            get { return srvTime; }
        }

        public ParkingInfoResData() { }
    }
}
