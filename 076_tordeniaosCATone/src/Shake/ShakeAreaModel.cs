/*
 * Holds one row that links a ShakeID to an area ID and a mobile number, with create and update
 * stamps. It is shaped as a data contract derived from ResultData.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{
    /// <summary>
    /// Only the DataMember properties enter the contract; the private fields behind them are not
    /// serialized on their own.
    /// </summary>
    [DataContract]
    public class ShakeAreaModel : ResultData
    {
        private int shakeid;
        private int areaid;
        private string mobile;
        private DateTime createdate;
        private DateTime updatedate;

        [DataMember]
        public int ShakeID { get { return shakeid; } set { shakeid = value; } }
        [DataMember]
        public int AreaID { get { return areaid; } set { areaid = value; } }
        [DataMember]
        public string Mobile { get { return mobile; } set { mobile = value; } }
        [DataMember]
        public DateTime CreateDate { get { return createdate; } set { createdate = value; } }
        [DataMember]
        public DateTime UpdateDate { get { return updatedate; } set { updatedate = value; } }
    }
}
