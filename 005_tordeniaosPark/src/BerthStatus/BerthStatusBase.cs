/*
 * Data-contract models for berth status. BerthStatusBase carries the sequence number, berth number
 * and status ID shared by results and queries, and BerthStatusConditionModel adds filter fields.
 * BerthStatusDaoSqlServer reads a condition's fields to build SQL filters, and it fills
 * BerthStatusModel, another subclass of the base, from rows.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.BerthStatus
{
    [DataContract]
    public class BerthStatusBase
    {
        private long _seqNo;
        private string _berthNo;
        private int _id;

        /// <summary>
        /// ID starts at -2 because GetWhere in BerthStatusDaoSqlServer adds a status filter only
        /// when ID &gt; -2. A fresh object therefore matches every status, while -1 still filters
        /// for status -1.
        /// </summary>
        public BerthStatusBase()
        {
            ID = -2;
        }

        [DataMember]
        public long SeqNo
        {
            get
            {
                return _seqNo;
            }
            set
            {
                _seqNo = value;
            }
        }

        [DataMember]
        public string BerthNo
        {
            get
            {
                return _berthNo;
            }
            set
            {
                _berthNo = value;
            }
        }

        [DataMember]
        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
    }

    [DataContract]
    public class BerthStatusConditionModel : BerthStatusBase
    {
        private DateTime _syncTime;
        private string _name;
        private DateTime _inDateStart;
        private DateTime _inDateEnd;

        [DataMember]
        public DateTime SyncTime
        {
            get
            {
                return _syncTime;
            }
            set
            {
                _syncTime = value;
            }
        }

        /// <summary>
        /// Name has no DataMember attribute, so DataContractSerializer leaves it out. GetWhere uses
        /// it for a LIKE match on the state name.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [DataMember]
        public DateTime InDateStart
        {
            get
            {
                return _inDateStart;
            }
            set
            {
                _inDateStart = value;
            }
        }

        [DataMember]
        public DateTime InDateEnd
        {
            get
            {
                return _inDateEnd;
            }
            set
            {
                _inDateEnd = value;
            }
        }
    }
}
