/*
 * Data-contract record for user details, built from an internal UserInfoModel by the static
 * GetUserInfo. That method copies and renames fields one by one, normalizes gender to a text value
 * and substitutes a fixed date for an empty birthday. UserNo has no DataMember, so a data-contract
 * serializer leaves it out of the output. The inherited ResultData members are not assigned here.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.ZenvoVan2
{
    /// <summary>
    /// 豪威2代字段结构
    /// </summary>
    [DataContract]
    public class ZenvoVanUserInfoModel:ResultData
    {
        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// 工号
        /// </summary>
        public string UserNo { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember(Name = "IdCardNo")]
        public string IdCardNo { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        [DataMember(Name = "Sex")]
        public string Sex { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        [DataMember(Name = "Birthday")]
        public DateTime Birthday { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        [DataMember(Name = "PhoneNo")]
        public string PhoneNo { get; set; }

        /// <summary>
        /// 国籍
        /// </summary>
        [DataMember(Name = "CitizenType")]
        public int CitizenType { get; set; }

        /// <summary>
        /// 职位
        /// </summary>
        [DataMember(Name = "Position")]
        public string Position { get; set; }

        /// <summary>
        /// 户籍
        /// </summary>
        [DataMember(Name = "Census")]
        public string Census { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        [DataMember(Name = "Address")]
        public string Address { get; set; }

        /// <summary>
        /// 员工类型
        /// </summary>
        [DataMember(Name = "EmployeeType")]
        public string EmployeeType { get; set; }

        /// <summary>
        /// 访客类型
        /// </summary>
        [DataMember(Name = "CertificateType")]
        public string CertificateType { get; set; }

        /// <summary>
        /// 其他卡号
        /// </summary>
        [DataMember(Name = "ID")]
        public string OtherID { get; set; }

        /// <summary>
        /// 公司ID 
        /// </summary>
        [DataMember(Name = "CompanyId")]
        public string CompanyId { get; set; }


        /// <summary>
        /// 取得用户信息
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public static ZenvoVanUserInfoModel GetUserInfo(UserInfoModel userInfo)
        {
            // A null userInfo makes the first field read below throw NullReferenceException.
            ZenvoVanUserInfoModel user = new ZenvoVanUserInfoModel();
            // OtherID is serialized under the JSON name "ID".
            user.OtherID = userInfo.OtherID;
            user.UserNo = userInfo.UserNo;
            // Only FstName is used for Name, and no other name part is appended.
            user.Name = userInfo.FstName;
            // IdentityNo is sent under "IdCardNo".
            user.IdCardNo = userInfo.IdentityNo;
            // Only Gender 1 maps to "女". Every other value, such as 0 or 2, becomes "男".
            user.Sex = userInfo.Gender == 1 ? "女" : "男";
            // An empty birthday is replaced by the date DateUtil gives for timestamp 0, so
            // Birthday never holds an empty date value.
            if (DateUtil.IsEmpty(userInfo.Birthday))
                user.Birthday = DateUtil.FromTimestamp(0);
            else
                user.Birthday = userInfo.Birthday;
            // The source's OtherCompanyID feeds CompanyId.
            user.CompanyId = userInfo.OtherCompanyID;
            // HomePhone feeds PhoneNo, and HomeAddr below feeds Address.
            user.PhoneNo = userInfo.HomePhone;
            user.CitizenType = userInfo.CitizenType;
            user.Position = userInfo.Position;
            user.Census = userInfo.Census;
            user.Address = userInfo.HomeAddr;
            user.EmployeeType = userInfo.EmployeeType;
            user.CertificateType = userInfo.CertificateType;
            return user;
        }
    }
}
