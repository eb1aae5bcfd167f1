/*
 * Holds one vehicle's overdue-payment snapshot: plate number and colour, the entry record ID, and
 * three counters. The counters are the running overdue count since the first exit, the unpaid
 * records for this visit, and the false-release guards already created for them. Each property
 * reads and writes its private field directly, with no checks.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.OverDue
{
    [DataContract]
    public class OverDueModel
    {
        private String plateNo;

        [DataMember]
        public String PlateNo
        {
            get { return plateNo; }
            set { plateNo = value; }
        }

        private int plateColor;

        [DataMember]
        public int PlateColor
        {
            get { return plateColor; }
            set { plateColor = value; }
        }

        private long cardInId;

        [DataMember]
        public long CardInId
        {
            get { return cardInId; }
            set { cardInId = value; }
        }

        //累计逾期未缴费次数（从第一次离场记录开始统计）
        private int overDueCount;

        [DataMember]
        public int OverDueCount
        {
            get { return overDueCount; }
            set { overDueCount = value; }
        }

        //本次逾期未缴费记录数
        private int unPay;

        [DataMember]
        public int UnPay
        {
            get { return unPay; }
            set { unPay = value; }
        }

        //本次未缴费已生成防误放行数
        private int prevent;

        [DataMember]
        public int Prevent
        {
            get { return prevent; }
            set { prevent = value; }
        }

        private DateTime recvTime;

        /// <summary>
        /// RecvTime has no DataMember attribute, so data contract serialization leaves it out and
        /// it only has meaning inside the process that set it.
        /// </summary>
        public DateTime RecvTime
        {
            get { return recvTime; }
            set { recvTime = value; }
        }
    }
}
