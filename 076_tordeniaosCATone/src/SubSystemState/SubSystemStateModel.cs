/*
 * Describes one subsystem state record as a data contract that derives from ResultData, so it can
 * sit in result lists typed by that base. Besides the record's own fields it carries
 * CreateDateStart and CreateDateEnd, a creation-time range, so one type serves as both a row and a
 * filter.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.SubSystemState
{
    [DataContractAttribute()]
    public class SubSystemStateModel : ResultData
    {
        /// <summary>
        /// AutoID and SysID are long, so they hold 64-bit identifiers and are 0 when unset.
        /// </summary>
        private long autoID;
        /// <summary>
        /// 自动ID
        /// </summary>
        [DataMemberAttribute()]
        public long AutoID
        {
            get { return this.autoID; }
            set { this.autoID = value; }
        }
        private long sysID;
        /// <summary>
        /// 系统ID
        /// </summary>
        [DataMemberAttribute()]
        public long SysID
        {
            get { return this.sysID; }
            set { this.sysID = value; }
        }
        /// <summary>
        /// Code is a free string, separate from the numeric State.
        /// </summary>
        private string code;
        /// <summary>
        /// 状态码
        /// </summary>
        [DataMemberAttribute()]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }
        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        [DataMemberAttribute()]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        private string funcType;
        /// <summary>
        /// 功能类型
        /// </summary>
        [DataMemberAttribute()]
        public string FuncType
        {
            get { return this.funcType; }
            set { this.funcType = value; }
        }
        /// <summary>
        /// Nullable, so a missing state is null rather than 0; this class gives no meaning to its
        /// integer values.
        /// </summary>
        private Nullable<int> state;
        /// <summary>
        /// 状态
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<int> State
        {
            get { return this.state; }
            set { this.state = value; }
        }
        private string remark;
        /// <summary>
        /// 备注
        /// </summary>
        [DataMemberAttribute()]
        public string Remark
        {
            get { return this.remark; }
            set { this.remark = value; }
        }
        /// <summary>
        /// Non-nullable, so an unset CreateDate serializes as DateTime.MinValue, unlike the
        /// nullable range bounds below.
        /// </summary>
        private DateTime createDate;
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMemberAttribute()]
        public DateTime CreateDate
        {
            get { return this.createDate; }
            set { this.createDate = value; }
        }


        /// <summary>
        /// Null means no bound is given, and nothing here checks that the start comes before the
        /// end.
        /// </summary>
        private Nullable<DateTime> createDateStart;
        /// <summary>
        /// 创建开始时间
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<DateTime> CreateDateStart
        {
            get { return this.createDateStart; }
            set { this.createDateStart = value; }
        }
        private Nullable<DateTime> createDateEnd;
        /// <summary>
        /// 创建结束时间
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<DateTime> CreateDateEnd
        {
            get { return this.createDateEnd; }
            set { this.createDateEnd = value; }
        }
    }
}
