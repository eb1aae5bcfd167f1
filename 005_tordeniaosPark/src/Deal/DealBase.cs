/*
 * Serializable base holding a workstation number and an operator ID; both are plain backing-field
 * properties exposed as data-contract members.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    [DataContract]
    public class DealBase
    {
        private string fWorkStationNo;
        private int fOperID;

        [DataMember]
        public string WorkStationNo
        {
            get { return fWorkStationNo; }
            set { fWorkStationNo = value; }
        }

        [DataMember]
        public int OperID
        {
            get { return fOperID; }
            set { fOperID = value; }
        }
    }
}
