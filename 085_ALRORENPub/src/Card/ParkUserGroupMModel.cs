/*
 * Holds one parking user group record as a data-contract object. Each private field backs a public
 * property with a plain get and set, and only the properties carry DataMember attributes, so
 * serializers such as DataContractSerializer read and write those properties under their fixed
 * names. There is no validation and no derived value: whatever is assigned is stored and emitted
 * unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace ALROREN.Pub.Card
{
    /// <summary>
    /// DataContract makes serialization opt-in, so the private fields below are skipped and only
    /// DataMember-marked properties are written; a new property needs its own DataMember to be
    /// serialized.
    /// </summary>
    [DataContract]
    public class ParkUserGroupMModel
    {

        private int groupId;
        private string groupName;
        private int groupTypeId;
        private int groupBerth;
        private bool masterSlave;
        private string remark;
        private int cOperId;
        private DateTime cDateTime;
        /// <summary>
        /// Only the last-modified operator and time are nullable, so a record that was never
        /// modified can carry null here, while the unset creation pair falls back to 0 and
        /// DateTime.MinValue.
        /// </summary>
        private int? lmOperId;
        private DateTime? lmDateTime;
        private int outnumberChargeCarType;
        private int normalChargeCarType;
        private int teamChargeByGroup;
        private int maxChargeOfMonth;

        /// <summary>
        /// Each explicit Name fixes the serialized key, so renaming a property keeps the serialized
        /// format only while its Name string stays the same.
        /// </summary>
        [DataMember(Name = "GroupId")]
        public int GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }
        [DataMember(Name = "GroupName")]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }
        [DataMember(Name = "GroupTypeId")]
        public int GroupTypeId
        {
            get { return groupTypeId; }
            set { groupTypeId = value; }
        }
        [DataMember(Name = "GroupBerth")]
        public int GroupBerth
        {
            get { return groupBerth; }
            set { groupBerth = value; }
        }
        [DataMember(Name = "MasterSlave")]
        public bool MasterSlave
        {
            get { return masterSlave; }
            set { masterSlave = value; }
        }
        [DataMember(Name = "Remark")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        [DataMember(Name = "COperId")]
        public int COperId
        {
            get { return cOperId; }
            set { cOperId = value; }
        }
        [DataMember(Name = "CDateTime")]
        public DateTime CDateTime
        {
            get { return cDateTime; }
            set { cDateTime = value; }
        }
        [DataMember(Name = "LmOperId")]
        public int? LmOperId
        {
            get { return lmOperId; }
            set { lmOperId = value; }
        }
        /// <summary>
        /// LmDateTime is the only virtual member, so a derived class can replace how this value is
        /// read or stored.
        /// </summary>
        [DataMember(Name = "LmDateTime")]
        public virtual DateTime? LmDateTime
        {
            get { return lmDateTime; }
            set { lmDateTime = value; }
        }

        [DataMember(Name = "OutnumberChargeCarType")]
        public int OutnumberChargeCarType
        {
            get { return outnumberChargeCarType; }
            set { outnumberChargeCarType = value; }
        }

        [DataMember(Name = "NormalChargeCarType")]
        public int NormalChargeCarType
        {
            get { return normalChargeCarType; }
            set { normalChargeCarType = value; }
        }

        [DataMember(Name = "TeamChargeByGroup")]
        public int TeamChargeByGroup
        {
            get { return teamChargeByGroup; }
            set { teamChargeByGroup = value; }
        }

        [DataMember(Name = "MaxChargeOfMonth")]
        public int MaxChargeOfMonth
        {
            get { return maxChargeOfMonth; }
            set { maxChargeOfMonth = value; }
        }
    }
}
