using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Berth
{
    /// <summary>
    /// Serialized through WCF data contracts; only members marked DataMember cross the wire, so a
    /// new field needs the attribute to reach clients.
    /// </summary>
    [DataContract]
    public class BerthModel : BerthBase
    {
        private int createOperID;
        [DataMember]
        public int CreateOperID
        {
            get { return this.createOperID; }
            set { this.createOperID = value; }
        }

        /// <summary>
        /// DateTime defaults to DateTime.MinValue when never set, so an unset create date still
        /// serializes as a value rather than null.
        /// </summary>
        private DateTime createDate;
        [DataMember]
        public DateTime CreateDate
        {
            get { return this.createDate; }
            set { this.createDate = value; }
        }

        private int updateOperID;
        [DataMember]
        public int UpdateOperID
        {
            get { return this.updateOperID; }
            set { this.updateOperID = value; }
        }

        private DateTime updateDate;
        [DataMember]
        public DateTime UpdateDate
        {
            get { return this.updateDate; }
            set { this.updateDate = value; }
        }
    }
}
