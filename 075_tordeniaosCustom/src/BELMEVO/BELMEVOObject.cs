/*
 * Defines data-contract shapes for an organisation directory: a person record and a duty record,
 * both derived from BaseInfo, plus a request derived from RequestBase whose returnType selects
 * whether people or departments come back. The DataMember Name strings fix the serialized keys.
 * Renaming a C# property therefore leaves the wire format alone, but editing a Name string changes
 * it. Every member has IsRequired = false, so a missing key on read just leaves the backing field
 * null.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Custom.BELMEVO
{
    /// <summary>
    /// Person record: it points to its department through parent and carries a list of post
    /// strings. Every other field is a plain string, so callers must convert any numeric-looking
    /// value themselves.
    /// </summary>
    [DataContractAttribute]
    public class DataPerson : BaseInfo
    {
        /// <summary>
        /// Backing fields start null and the constructor fills none of them, so a fresh DataPerson
        /// serializes every key with a null value, except customProps, which is omitted.
        /// </summary>
        private string _parent;
        /// <summary>
        /// _posts is not created up front, so a caller must assign a list to posts before adding
        /// items, or the add throws a NullReferenceException.
        /// </summary>
        private List<String> _posts;
        private string _loginName;
        private string _password;
        private string _mobileNo;
        private string _email;
        private string _attendanceCardNumber;
        private string _workPhone;
        private string _rtx;
        private string _wechat;
        private string _sex;
        private string _shortNo;
        private string _staffingLevelName;
        private string _staffingLevelValue;
        private object _customProps;

        public DataPerson()
            : base()
        {
        }


        /// <summary>
        /// 部门ID
        /// </summary>
        [DataMemberAttribute(Name = "parent", IsRequired = false, EmitDefaultValue = true)]
        public string parent
        {
            get { return _parent; }
            set { _parent = value; }
        }


        /// <summary>
        /// 职位信息数组
        /// </summary>
        [DataMemberAttribute(Name = "posts", IsRequired = false, EmitDefaultValue = true)]
        public List<String> posts
        {
            get { return _posts; }
            set { _posts = value; }
        }


        /// <summary>
        /// 登录名 
        /// </summary>
        [DataMemberAttribute(Name = "loginName", IsRequired = false, EmitDefaultValue = true)]
        public string loginName
        {
            get { return _loginName; }
            set { _loginName = value; }
        }


        /// <summary>
        /// 密码
        /// </summary>
        [DataMemberAttribute(Name = "password", IsRequired = false, EmitDefaultValue = true)]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }


        /// <summary>
        /// 手机号
        /// </summary>
        [DataMemberAttribute(Name = "mobileNo", IsRequired = false, EmitDefaultValue = true)]
        public string mobileNo
        {
            get { return _mobileNo; }
            set { _mobileNo = value; }
        }


        /// <summary>
        /// 邮箱
        /// </summary>
        [DataMemberAttribute(Name = "email", IsRequired = false, EmitDefaultValue = true)]
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }


        /// <summary>
        /// 考勤号（工号） 
        /// </summary>
        [DataMemberAttribute(Name = "attendanceCardNumber", IsRequired = false, EmitDefaultValue = true)]
        public string attendanceCardNumber
        {
            get { return _attendanceCardNumber; }
            set { _attendanceCardNumber = value; }
        }


        /// <summary>
        /// 办公室电话
        /// </summary>
        [DataMemberAttribute(Name = "workPhone", IsRequired = false, EmitDefaultValue = true)]
        public string workPhone
        {
            get { return _workPhone; }
            set { _workPhone = value; }
        }


        /// <summary>
        /// RTX账户名
        /// </summary>
        [DataMemberAttribute(Name = "rtx", IsRequired = false, EmitDefaultValue = true)]
        public string rtx
        {
            get { return _rtx; }
            set { _rtx = value; }
        }


        /// <summary>
        /// 微信账户
        /// </summary>
        [DataMemberAttribute(Name = "wechat", IsRequired = false, EmitDefaultValue = true)]
        public string wechat
        {
            get { return _wechat; }
            set { _wechat = value; }
        }


        /// <summary>
        /// 性别
        /// </summary>
        [DataMemberAttribute(Name = "sex", IsRequired = false, EmitDefaultValue = true)]
        public string sex
        {
            get { return _sex; }
            set { _sex = value; }
        }


        /// <summary>
        /// 短号（现实意义为“排序号）
        /// </summary>
        [DataMemberAttribute(Name = "shortNo", IsRequired = false, EmitDefaultValue = true)]
        public string shortNo
        {
            // shortNo is a string, so sorting on it is textual unless converted: "10" orders
            // before "9".
            get { return _shortNo; }
            set { _shortNo = value; }
        }


        /// <summary>
        /// 行政级别
        /// </summary>
        [DataMemberAttribute(Name = "staffingLevelName", IsRequired = false, EmitDefaultValue = true)]
        public string staffingLevelName
        {
            get { return _staffingLevelName; }
            set { _staffingLevelName = value; }
        }


        /// <summary>
        /// 行政级别value值
        /// </summary>
        [DataMemberAttribute(Name = "staffingLevelValue", IsRequired = false, EmitDefaultValue = true)]
        public string staffingLevelValue
        {
            // staffingLevelName and staffingLevelValue are set independently; assigning one never
            // updates the other.
            get { return _staffingLevelValue; }
            set { _staffingLevelValue = value; }
        }

        /// <summary>
        ///  自定义属性，目前仅支持第三方自建应用
        /// </summary>
        [DataMemberAttribute(Name = "customProps", IsRequired = false, EmitDefaultValue = false)]
        public object customProps
        {
            // Typed as object, so a DataContract serializer needs the runtime type of whatever is
            // assigned to be a known type. With EmitDefaultValue = false the key is left out
            // entirely when null, unlike every other member in this file.
            get { return _customProps; }
            set { _customProps = value; }
        }
    }

    /// <summary>
    /// Query request whose only addition to RequestBase is returnType. It is sent as a free string,
    /// so a value other than the two documented ones is not rejected here.
    /// </summary>
    [DataContractAttribute]
    public class RequestAllBaseInfo
      : RequestBase
    {
        #region 成员变量

        private string _returnType;

        #endregion

        #region 构造函数
        public RequestAllBaseInfo()
            : base()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// person,查询人员信息，department，查询部门信息
        /// </summary>
        [DataMemberAttribute(Name = "returnType", IsRequired = false, EmitDefaultValue = true)]
        public string returnType
        {
            get { return _returnType; }
            set { _returnType = value; }
        }

        #endregion
    }


    [DataContractAttribute]
    public class DataDuty : BaseInfo
    {
        /// <summary>
        /// Duty record attached to a department by parent. thisLeader is a single string and
        /// persons a list of person IDs, all left null until assigned.
        /// </summary>
        private string _parent;
        private string _thisLeader;
        private List<string> _persons;

        /// <summary>
        /// Unlike DataPerson this constructor does not name base(), but C# still calls BaseInfo's
        /// parameterless constructor implicitly, so both records initialise their base the same
        /// way.
        /// </summary>
        public DataDuty()
        {
        }

        /// <summary>
        /// 部门ID
        /// </summary>
        [DataMemberAttribute(Name = "parent", IsRequired = false, EmitDefaultValue = true)]
        public string parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// 本职领导
        /// </summary>
        [DataMemberAttribute(Name = "thisLeader", IsRequired = false, EmitDefaultValue = true)]
        public string thisLeader
        {
            get { return _thisLeader; }
            set { _thisLeader = value; }
        }

        /// <summary>
        /// 人员ID
        /// </summary>
        [DataMemberAttribute(Name = "persons", IsRequired = false, EmitDefaultValue = true)]
        public List<String> persons
        {
            // The property is declared List<String> over a List<string> field; string is the C#
            // alias for System.String, so they are the same type.
            get { return _persons; }
            set { _persons = value; }
        }
    }
}
