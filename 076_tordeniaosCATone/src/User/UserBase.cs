/*
 * Carries one user's profile for data-contract serialization: every private field backs a plain
 * get/set property marked as a data member, with no validation, defaulting or derived values, so
 * whatever is assigned is exactly what is serialized. The class adds these members to whatever
 * ResultData already carries.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Common;
using tordenia.os.Util;


namespace tordenia.os.CATone.User
{
    /// <summary>
    /// 区域用户
    /// </summary>
    [DataContractAttribute]
    public class UserBase : ResultData
    {
        /// <summary>
        /// Plain int, so an unset ID reads as 0.
        /// </summary>
        private int userID;
        /// <summary>
        /// 用户ID
        /// </summary>
        [DataMemberAttribute]
        public int UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        private String userName;
        /// <summary>
        /// 用户姓名
        /// </summary>
        [DataMemberAttribute]
        public String UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        private String userName2;
        /// <summary>
        /// 用户姓名2，只用于修改用户名条件判断使用。在保存完整的用户模型时，该属性失效
        /// </summary>
        [DataMemberAttribute]
        public String UserName2
        {
            get { return userName2; }
            set { userName2 = value; }
        }

        /// <summary>
        /// Enum-typed, so an unset value is the enum's zero value, whether or not UserType names
        /// it.
        /// </summary>
        private UserType userType;
        /// <summary>
        /// 用户类型
        /// </summary>
        [DataMemberAttribute]
        public UserType UserType
        {
            get { return userType; }
            set { userType = value; }
        }

        /// <summary>
        /// Stored as a plain int rather than an enum, so no range is enforced here; an unset value
        /// is 0.
        /// </summary>
        private int gender;
        /// <summary>
        /// 用户性别
        /// </summary>
        [DataMemberAttribute]
        public int Gender
        {
            get { return gender; }
            set { gender = value; }
        }

        /// <summary>
        /// A value type, so an unset birthday is DateTime.MinValue, not null.
        /// </summary>
        private DateTime birthday;
        /// <summary>
        /// 用户生日
        /// </summary>
        [DataMemberAttribute]
        public DateTime Birthday
        {
            get { return birthday; }
            set { birthday = value; }
        }

        private String mobile;
        /// <summary>
        /// 用户手机
        /// </summary>
        [DataMemberAttribute]
        public String Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        private String email;
        /// <summary>
        /// 用户邮箱
        /// </summary>
        [DataMemberAttribute]
        public String Email
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// IsRequired = false only restates the serializer's default; if the member is absent when
        /// deserializing, the field stays null.
        /// </summary>
        private String deptName;
        /// <summary>
        /// 用户所属部门，正确范例：XX子公司XXX部门
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public String DeptName
        {
            get { return deptName; }
            set { deptName = value; }
        }
    }
}
