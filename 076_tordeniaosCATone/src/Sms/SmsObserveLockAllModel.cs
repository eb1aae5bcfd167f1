/*
 * A data-contract record exchanged as ResultData; every property is a DataMember serialized under
 * its own name.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.CATone.Sms
{
    [DataContract]
    public class SmsObserveLockAllModel : ResultData
    {

        [DataMember]
        public Int64 AutoID { get; set; }

        [DataMember]
        public int ObserveInterval { get; set; }

        [DataMember]
        public int SmsCount { get; set; }

        [DataMember]
        public DateTime LastSmsTime { get; set; }

        [DataMember]
        public int Status { get; set; }

        [DataMember]
        public DateTime CreateTime { get; set; }

        [DataMember]
        public string UserID { get; set; }

        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Nullable, so it can be left unset and serializes as null, while the non-nullable
        /// DateTime properties above default to DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? CreateTimeStart { get; set; }

        [DataMember]
        public DateTime? CreateTimeEnd { get; set; }


    }
}
