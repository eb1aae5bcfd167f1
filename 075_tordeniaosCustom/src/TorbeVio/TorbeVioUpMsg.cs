/*
 * Upload message that carries a list of data rows. Each construction takes the next number from a
 * process-wide counter, stored as text in Sequence.
 */
using tordenia.os.Util;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.TorbeVio
{
    [DataContract]
    public class TorbeVioUpMsg : TorbeVioMsgBase
    {
        private List<TorbeVioUpMsgData> _data;
        /// <summary>
        /// 设备数据明细 json数组 上传数据列表
        /// </summary>
        [DataMember(Name = "data")]
        public List<TorbeVioUpMsgData> Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// The counter is static, so every TorbeVioUpMsg in the process shares it, and it starts
        /// again from 0 after a restart. The first message gets "1", the second "2".
        /// </summary>
        private static long _sequence = 0;
        private static object _lockSequence = new object();

        public TorbeVioUpMsg


            ()
            : base()
        {
            Sequence = GetNewSequence().ToString();
            Data = new List<TorbeVioUpMsgData>();
        }

        public static long GetNewSequence()
        {
            // The lock stops two threads that construct messages at once from getting the same
            // sequence number.
            lock (_lockSequence)
            {
                try
                {
                    _sequence = _sequence + 1;
                }
                catch
                {
                    _sequence = 1;
                }
                return _sequence;
            }
        }


    }
}
