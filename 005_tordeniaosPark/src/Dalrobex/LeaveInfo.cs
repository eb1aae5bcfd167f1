/*
 * Data contract for one leave record of a person, read and saved through the Dalrobex business
 * layer, with each member name matching its property name.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Dalrobex
{
    [DataContract]
    public class LeaveInfo
    {
        /// <summary>
        /// Id is an int, matching the List&lt;int&gt; passed to DalrobexBusiness.DeleteLeaveInfos.
        /// </summary>
        private int _Id;
        private string _LeaveType;
        private string _PersonId;
        /// <summary>
        /// Start, end and creation times are held as plain strings, so no date parsing or checking
        /// happens in this class.
        /// </summary>
        private string _StartTime;
        /// <summary>
        /// RecordOrCancel is a free string whose allowed values are not checked here.
        /// </summary>
        private string _RecordOrCancel;
        private string _EndTime;
        private string _CreateTime;
        private string _Remark;

        [DataMember(Name = "Id")]
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }
        [DataMember(Name = "LeaveType")]
        public string LeaveType
        {
            get { return this._LeaveType; }
            set { this._LeaveType = value; }
        }
        [DataMember(Name = "PersonId")]
        public string PersonId
        {
            get { return this._PersonId; }
            set { this._PersonId = value; }
        }
        [DataMember(Name = "StartTime")]
        public string StartTime
        {
            get { return this._StartTime; }
            set { this._StartTime = value; }
        }
        [DataMember(Name = "RecordOrCancel")]
        public string RecordOrCancel
        {
            get { return this._RecordOrCancel; }
            set { this._RecordOrCancel = value; }
        }
        [DataMember(Name = "EndTime")]
        public string EndTime
        {
            get { return this._EndTime; }
            set { this._EndTime = value; }
        }
        [DataMember(Name = "CreateTime")]
        public string CreateTime
        {
            get { return this._CreateTime; }
            set { this._CreateTime = value; }
        }
        [DataMember(Name = "Remark")]
        public string Remark
        {
            get { return this._Remark; }
            set { this._Remark = value; }
        }
    }
}
