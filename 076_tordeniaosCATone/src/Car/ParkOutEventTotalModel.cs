/*
 * Extends the parking-entry statistics contract with three integer counters for exits: free
 * passes, invalid charges and exits with no entry record. Each counter is a private field behind a
 * [DataMember] property, so all three serialize along with whatever the base contract serializes.
 */
using System.Runtime.Serialization;
namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 停车计费事件统计
    /// </summary>
    [DataContract]
    public class ParkOutEventTotalModel : ParkInEventTotalModel
    {
        /// <summary>
        /// 免费进出总计
        /// </summary>
        private int _NoFeeTotal;

        [DataMember]
        public int NoFeeTotal
        {
            get { return _NoFeeTotal; }
            set { _NoFeeTotal = value; }
        }
        /// <summary>
        /// 无效计费总计
        /// </summary>
        private int _InvalidFeeTotal;

        [DataMember]
        public int InvalidFeeTotal
        {
            get { return _InvalidFeeTotal; }
            set { _InvalidFeeTotal = value; }
        }
        /// <summary>
        /// 无入场信息总计
        /// </summary>
        private int _NoInTotal;

        [DataMember]
        public int NoInTotal
        {
            get { return _NoInTotal; }
            set { _NoInTotal = value; }
        }
    }
}
