using System;

namespace ALROREN.Pub.User
{
    /// <summary>
    /// 用户基本信息数据模型类
    /// </summary>
    public class UserBase
    {
        /// <summary>
        /// 用户变更类型(0表示正在同步的用户,1表示正常或进入黑名单的用户,2表示删除的用户)
        /// </summary>
        private int _SyncType;
        /// <summary>
        /// 用户变更类型(0表示正在同步的用户,1表示正常或进入黑名单的用户,2表示删除的用户)
        /// </summary>
        public int SyncType
        {
            // 0 means syncing, 1 normal or blacklisted, 2 deleted.
            get { return _SyncType; }
            set { _SyncType = value; }
        }

        /// <summary>
        /// 用户版本号
        /// </summary>
        private int _SyncVersion;
        /// <summary>
        /// 用户版本号
        /// </summary>
        public int SyncVersion
        {
            // Version number of the user record, kept beside SyncType.
            get { return _SyncVersion; }
            set { _SyncVersion = value; }
        }

        /// <summary>
        /// 站点编号
        /// </summary>
        private int _SiteID;
        /// <summary>
        /// 站点编号
        /// </summary>
        public int SiteID
        {
            // Site number the user belongs to.
            get { return _SiteID; }
            set { _SiteID = value; }
        }
        
        /// <summary>
        /// 用户号
        /// </summary>
        private string _userNo;
        /// <summary>
        /// 用户号
        /// </summary>
        public string UserNo
        {
            // Key that face enrolments refer to; registration sends it to devices as an unsigned
            // 64-bit number, so there it must hold digits only.
            get { return _userNo; }
            set { _userNo = value; }
        }

        /// <summary>
        /// 部门编号
        /// </summary>
        private int _deptID = 0;
        /// <summary>
        /// 部门编号
        /// </summary>
        public int DeptID
        {
            // Zero until set.
            get { return _deptID; }
            set { _deptID = value; }
        }
 
        /// <summary>
        /// 班次编号
        /// </summary>
        private int _classNo = 0;
        /// <summary>
        /// 班次编号
        /// </summary>
        public int ClassNo
        {
            // Zero until set.
            get { return _classNo; }
            set { _classNo = value; }
        }

        /// <summary>
        /// 名
        /// </summary>
        private string _fstName;
        /// <summary>
        /// 名
        /// </summary>
        public string FstName
        {
            // Registration copies the visitor's whole name here and compares it on later
            // registrations to decide on an update.
            get { return _fstName; }
            set { _fstName = value; }
        }

        /// <summary>
        /// 姓
        /// </summary>
        private string _sndName;
        /// <summary>
        /// 姓
        /// </summary>
        public string SndName
        {
            get { return _sndName; }
            set { _sndName = value; }
        }

        /// <summary>
        /// 性别
        /// </summary>
        private int _gender;
        /// <summary>
        /// 性别
        /// </summary>
        public int Gender
        {
            // Registration sets 0 for new visitors.
            get { return _gender; }
            set { _gender = value; }
        }

        /// <summary>
        /// 出生日
        /// </summary>
        private DateTime _birthday;
        /// <summary>
        /// 出生日
        /// </summary>
        public DateTime Birthday
        {
            // Holds DateTime.MinValue until set.
            get { return _birthday; }
            set { _birthday = value; }
        }

        /// <summary>
        /// 籍贯
        /// </summary>
        private string _birthPlace;
        /// <summary>
        /// 籍贯
        /// </summary>
        public string BirthPlace
        {
            get { return _birthPlace; }
            set { _birthPlace = value; }
        }

        /// <summary>
        /// 国籍
        /// </summary>
        private int _nationID;
        /// <summary>
        /// 国籍
        /// </summary>
        public int NationID
        {
            get { return _nationID; }
            set { _nationID = value; }
        }

        /// <summary>
        /// 政治面貌编号，引用图元文件电科政治面貌表
        /// </summary>
        private int _polityID;
        /// <summary>
        /// 政治面貌编号，引用图元文件电科政治面貌表
        /// </summary>
        public int PolityID
        {
            get { return _polityID; }
            set { _polityID = value; }
        }

        /// <summary>
        /// 学历编号
        /// </summary>
        private int _diplomaID;
        /// <summary>
        /// 学历编号
        /// </summary>
        public int DiplomaID
        {
            get { return _diplomaID; }
            set { _diplomaID = value; }
        }

        /// <summary>
        /// 证件类型编号
        /// </summary>
        private int _identityTypeID;
        /// <summary>
        /// 证件类型编号
        /// </summary>
        public int IdentityTypeID
        {
            // Registration sets 1, the only certificate type on site.
            get { return _identityTypeID; }
            set { _identityTypeID = value; }
        }

        /// <summary>
        /// 证件编号
        /// </summary>
        private string _identityNo;
        /// <summary>
        /// 证件编号
        /// </summary>
        public string IdentityNo
        {
            // Registration looks users up by this number.
            get { return _identityNo; }
            set { _identityNo = value; }
        }

        /// <summary>
        /// 档案类型(1表示干部,2表示工人)
        /// </summary>
        private int _arcClassID;
        /// <summary>
        /// 档案类型(1表示干部,2表示工人)
        /// </summary>
        public int ArcClassID
        {
            get { return _arcClassID; }
            set { _arcClassID = value; }
        }

        /// <summary>
        /// 职务编号
        /// </summary>
        private int _dutyID;
        /// <summary>
        /// 职务编号
        /// </summary>
        public int DutyID
        {
            get { return _dutyID; }
            set { _dutyID = value; }
        }

        /// <summary>
        /// 职称编号
        /// </summary>
        private int _techID;
        /// <summary>
        /// 职称编号
        /// </summary>
        public int TechID
        {
            get { return _techID; }
            set { _techID = value; }
        }

        /// <summary>
        /// 编制内岗位编号
        /// </summary>
        private int _positionID;
        /// <summary>
        /// 编制内岗位编号
        /// </summary>
        public int PositionID
        {
            get { return _positionID; }
            set { _positionID = value; }
        }

        /// <summary>
        /// 住处电话
        /// </summary>
        private string _homePhone;
        /// <summary>
        /// 住处电话
        /// </summary>
        public string HomePhone
        {
            get { return _homePhone; }
            set { _homePhone = value; }
        }

        /// <summary>
        /// 手机号码
        /// </summary>
        private string _mobile;
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Mobile
        {
            // Registration overwrites it whenever a mobile is given, and sends it to the face
            // device.
            get { return _mobile; }
            set { _mobile = value; }
        }

        /// <summary>
        /// 办公电话
        /// </summary>
        private string _officePhone;
        /// <summary>
        /// 办公电话
        /// </summary>
        public string OfficePhone
        {
            get { return _officePhone; }
            set { _officePhone = value; }
        }

        /// <summary>
        /// 电子邮件
        /// </summary>
        private string _email;
        /// <summary>
        /// 电子邮件
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// Zero until set.
        /// </summary>
        private int _RoomID;
        /// <summary>
        /// 房间号
        /// </summary>
        public int RoomID
        {
            get { return _RoomID; }
            set { _RoomID = value; }
        }

        /// <summary>
        /// Null until set.
        /// </summary>
        private string _CarDot;
        /// <summary>
        /// 车辆信息
        /// </summary>
        public string CarDot
        {
            get { return _CarDot; }
            set { _CarDot = value; }
        }
    }
}
