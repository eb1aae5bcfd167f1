using System;
using System.Runtime.Serialization;
namespace ALROREN.Pub.Card {
    ///<summary>/// 进出信息
    ///</summary>
    [DataContract]
    public class BrarivexIoRecordModel {
        /// <summary>
        /// Staff entry and exit record. Only members marked DataMember travel over the data
        /// contract.
        /// </summary>
        private long _autoId;
        private String _userNo;
        private String _deptName;
        private String _dutyName;
        private String _fstName;
        private String _identityNo;
        private DateTime _birthday;
        private DateTime _iodateTime;
        private DateTime? _amInTime;
        private DateTime? _pmOutTime;

        /// <summary>
        /// AutoID carries no DataMember. It stays at its default (0) on the receiving side.
        /// </summary>
        public long AutoID {
            get { return _autoId; }
            set { _autoId = value; }
        }
        [DataMember]
        public String UserNo {
            get { return _userNo; }
            set { _userNo = value; }
        }
        ///<summary>/// 所属部门/// 类型: nvarchar/// 最大长度: 100
        ///</summary>
        [DataMember]
        public String DeptName {
            get { return _deptName; }
            set { _deptName = value; }
        }
        ///<summary>/// 所属职位/// 类型: nvarchar/// 最大长度: 100
        ///</summary>
        [DataMember]
        public String DutyName {
            get { return _dutyName; }
            set { _dutyName = value; }
        }
        ///<summary>/// 姓名/// 类型: nvarchar/// 最大长度: 100
        ///</summary>
        [DataMember]
        public String FstName {
            get { return _fstName; }
            set { _fstName = value; }
        }
        ///<summary>/// 身份证号码/// 类型: nvarchar/// 最大长度: 100
        ///</summary>
        [DataMember]
        public String IdentityNo {
            get { return _identityNo; }
            set { _identityNo = value; }
        }
        ///<summary>/// 生日/// 类型: datetime
        ///</summary>
        [DataMember]
        public DateTime Birthday {
            // Birthday is a non-nullable DateTime. A missing birthday shows up as
            // DateTime.MinValue, not null.
            get { return _birthday; }
            set { _birthday = value; }
        }
        [DataMember]
        public DateTime IODateTime {
            get { return _iodateTime; }
            set { _iodateTime = value; }
        }
        /// <summary>
        /// AmIoTime and PmIoTime are nullable, so a day with no morning entry or no afternoon exit
        /// stays null.
        /// </summary>
        [DataMember]
        public DateTime? AmIoTime {
            get { return _amInTime; }
            set { _amInTime = value; }
        }
        [DataMember]
        public DateTime? PmIoTime {
            get { return _pmOutTime; }
            set { _pmOutTime = value; }
        }
    }
}
