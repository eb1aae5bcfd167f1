/*
 * Request data contract that adds seven car and fee fields to ParkReq, each serialized under the
 * lower-camel name in its DataMember attribute. Times and sums are plain strings, so callers must
 * format them before assigning. One constructor sets nothing, and the other passes the company
 * number and key to ParkReq.
 */
using System.Runtime.Serialization;

namespace ALROREN.Pub.TelneVia
{
    [DataContract]
    public class AddAfterPayOrderReq : ParkReq
    {
        private string m_carNo;
        private string m_dayTime;
        private string m_nightTime;
        private string m_daySum;
        private string m_nightSum;
        private string m_enterTime;
        private string m_outTime;

        [DataMember(Name = "carNo")]
        public string CarNo
        {
            get { return m_carNo; }
            set { m_carNo = value; }
        }
        [DataMember(Name = "dayTime")]
        public string DayTime
        {
            get { return m_dayTime; }
            set { m_dayTime = value; }
        }
        [DataMember(Name = "nightTime")]
        public string NightTime
        {
            get { return m_nightTime; }
            set { m_nightTime = value; }
        }
        [DataMember(Name = "daySum")]
        public string DaySum
        {
            get { return m_daySum; }
            set { m_daySum = value; }
        }
        [DataMember(Name = "nightSum")]
        public string NightSum
        {
            get { return m_nightSum; }
            set { m_nightSum = value; }
        }
        [DataMember(Name = "enterTime")]
        public string EnterTime
        {
            get { return m_enterTime; }
            set { m_enterTime = value; }
        }
        [DataMember(Name = "outTime")]
        public string OutTime
        {
            get { return m_outTime; }
            set { m_outTime = value; }
        }

        /// <summary>
        /// Leaves the company values to whatever ParkReq's own parameterless constructor sets.
        /// </summary>
        public AddAfterPayOrderReq() { }
        /// <summary>
        /// Only forwards companyNo and companyKey to ParkReq; the subclass fields stay null until
        /// they are assigned.
        /// </summary>
        public AddAfterPayOrderReq(string companyNo, string companyKey)
            : base(companyNo, companyKey)
        {
            
        }
    }
}
