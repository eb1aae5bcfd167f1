/*
 * Holds the filter fields for gate entry and exit records as a data contract: park, card, date
 * range, in/out flag, operator and gate-opening details. Each property passes straight through to
 * its private field with no checks. Each is a data member, so all of them serialize.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.GateInOut
{
    [DataContractAttribute()]
    public class GateInOutCondition
    {
        /// <summary>
        /// This is a value type, so an unset AreaId is 0 rather than missing.
        /// </summary>
        private int areaId;
        /// <summary>
        /// 车场id
        /// </summary>
        [DataMemberAttribute()]
        public int AreaId
        {
            get { return this.areaId; }
            set { this.areaId = value; }
        }
        /// <summary>
        /// Kept beside AreaId as a single string; nothing here splits, parses or checks it against
        /// AreaId.
        /// </summary>
        private string areaIDs;
        [DataMemberAttribute()]
        public string AreaIDs
        {
            get { return this.areaIDs; }
            set { this.areaIDs = value; }
        }
        private string cardNo;
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMemberAttribute()]
        public string CardNo
        {
            get { return this.cardNo; }
            set { this.cardNo = value; }
        }
        /// <summary>
        /// Nullable, so an open start of the date range is sent as null, not DateTime.MinValue.
        /// </summary>
        private Nullable<DateTime> beginIODate;
        /// <summary>
        /// 起始进出日期
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<DateTime> BeginIODate
        {
            get { return this.beginIODate; }
            set { this.beginIODate = value; }
        }
        private Nullable<DateTime> endIODate;
        /// <summary>
        /// 停止进出日期
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<DateTime> EndIODate
        {
            get { return this.endIODate; }
            set { this.endIODate = value; }
        }
        /// <summary>
        /// Null leaves the in/out flag unset; this class does not limit its integer values.
        /// </summary>
        private Nullable<int> iOFlag;
        /// <summary>
        /// 进场出场标记
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<int> IOFlag
        {
            get { return this.iOFlag; }
            set { this.iOFlag = value; }
        }
        /// <summary>
        /// Though marked optional, an int cannot be null, so an omitted UserID reads as 0.
        /// </summary>
        private int userID;
        /// <summary>
        /// 操作人ID（不必传）
        /// </summary>
        [DataMemberAttribute()]
        public int UserID
        {
            get { return this.userID; }
            set { this.userID = value; }
        }

        private string userName;
        /// <summary>
        /// 操作人姓名
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }
        private string userNo;
        /// <summary>
        /// 操作人编号（不必传）
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public string UserNo
        {
            get { return this.userNo; }
            set { this.userNo = value; }
        }
        private string mobile;
        /// <summary>
        /// 手机号
        /// </summary>
        [DataMemberAttribute()]
        public string Mobile
        {
            get { return this.mobile; }
            set { this.mobile = value; }
        }
        /// <summary>
        /// GateName and GateNo are independent strings, and no link between them is enforced here.
        /// </summary>
        private string gateName;
        /// <summary>
        /// 开闸人
        /// </summary>
        [DataMemberAttribute()]
        public string GateName
        {
            get { return this.gateName; }
            set { this.gateName = value; }
        }
        private string gateNo;
        /// <summary>
        /// 开闸人编号
        /// </summary>
        [DataMemberAttribute()]
        public string GateNo
        {
            get { return this.gateNo; }
            set { this.gateNo = value; }
        }
        /// <summary>
        /// OpenMode and OpenModeName share a description but are stored separately, so setting one
        /// does not update the other.
        /// </summary>
        private string openMode;
        /// <summary>
        /// 开闸方式
        /// </summary>
        [DataMemberAttribute()]
        public string OpenMode
        {
            get { return this.openMode; }
            set { this.openMode = value; }
        }
        private string openModeName;
        /// <summary>
        /// 开闸方式
        /// </summary>
        [DataMemberAttribute()]
        public string OpenModeName
        {
            get { return this.openModeName; }
            set { this.openModeName = value; }
        }
    }
}
