/*
 * Serializable berth record that adds creation and update audit fields (operator ID and time) to
 * the BerthBase data.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Berth
{
    /// <summary>
    /// Under DataContract, only members marked DataMember are serialized, so each audit property
    /// carries the attribute.
    /// </summary>
    [DataContract]
    public class BerthModel : BerthBase
    {
        private int _createOperID;
        /// <summary>
        /// Unless it is set, this stays DateTime.MinValue.
        /// </summary>
        private DateTime _createDate;
        private int _updateOperID;
        private DateTime _updateDate;

        [DataMember]
        public int CreateOperID {
            get { return _createOperID; }
            set { _createOperID = value; }
        }
        [DataMember]
        public DateTime CreateDate {
            get { return _createDate; }
            set { _createDate = value; }
        }
        [DataMember]
        public int UpdateOperID {
            get { return _updateOperID; }
            set { _updateOperID = value; }
        }
        [DataMember]
        public DateTime UpdateDate {
            get { return _updateDate; }
            set { _updateDate = value; }
        }
    }
}
