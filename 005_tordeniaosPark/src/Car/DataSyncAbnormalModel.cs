/*
 * Serializable data-contract model and IDataModel for one sync record. It holds a sync type, a
 * table name and row id, an optional row time, a creation time and a status message.
 */
using System;

using System.Runtime.Serialization;
using tordenia.os.Util;


namespace tordenia.os.Park.Car
{
    [Serializable]
    [DataContract]
    public class DataSyncAbnormalModel:IDataModel
    {
        [DataMember]
        public long AutoId { set; get; }
        [DataMember]
        public int syncType { set; get; }
        [DataMember]
        public string tableName { set; get; }
        [DataMember]
        public long tableDataId { set; get; }
        /// <summary>
        /// Nullable, unlike CDatetime, so a record can omit the row's time.
        /// </summary>
        [DataMember]
        public DateTime? tableDataTime { set; get; }
        [DataMember]
        public DateTime CDatetime { set; get; }
        [DataMember]
        public string statusMessage { set; get; }
    }

}
