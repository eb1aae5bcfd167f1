/*
 * Data-contract result that carries a sequence number, a list of pushed items and a flag saying
 * whether receiving has finished.
 */
using tordenia.os.CATone.User;
using tordenia.os.Util;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.CATone
{
    [DataContract]
    public class ReceiveData : ResultData
    {
        private string _seqNo;
        private List<PushData> _pushDataList;
        private bool _isReceivedFinish;
        /// <summary>
        /// Both constructors start with an empty list. DataContractSerializer does not run
        /// constructors, so a deserialized instance can still have a null list when the member is
        /// absent, which IsRequired = false allows.
        /// </summary>
        public ReceiveData()
        {
            PushDataList = new List<PushData>();
        }

        public ReceiveData(string seqNo)
        {
            SeqNo = seqNo;
            PushDataList = new List<PushData>();
        }

        [DataMember(IsRequired = false)]
        public string SeqNo
        {
            get { return _seqNo; }
            set { _seqNo = value; }
        }

        [DataMember(IsRequired = false)]
        public List<PushData> PushDataList
        {
            get { return _pushDataList; }
            set { _pushDataList = value; }
        }

        [DataMember(IsRequired = false)]
        public bool IsReceivedFinish
        {
            get { return _isReceivedFinish; }
            set { _isReceivedFinish = value; }
        }
    }
}
