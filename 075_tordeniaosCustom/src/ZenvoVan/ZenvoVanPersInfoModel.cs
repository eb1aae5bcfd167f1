/*
 * Data contract describing one person for the external interface. It has two GetPersInfo
 * factories, one for a guest record and one for a user record. Both factories swap identifiers:
 * the source's OtherID becomes AutoID, which is serialized as "ID", and the local key goes to
 * OtherID. For a guest the local key is AutoID as text; for a user it is UserNo. The two factories
 * also differ in CitizenType, in how a missing birthday is detected, in address and in certificate
 * type. Only the guest path translates an identity type code into text.
 */
using tordenia.os.Pub.Guest;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZenvoVan
{
    [DataContract]
    public class ZenvoVanPersInfoModel : ResultData
    {
        private string _AutoID;
        private string _OtherID;
        private string _Name;
        private string _IdCardNo;
        private string _Sex;
        private DateTime _birthday;
        private string _PhoneNo;
        private string _LicensePlate;
        private int _CitizenType;
        private string _Position;
        private string _Census;
        private string _Address;
        private string _EmployeeType;
        private string _CertificateType;
        private string _CompanyId;

        /// <summary>
        /// Serialized under "ID". It receives the external system's identifier, not the local key.
        /// </summary>
        [DataMember(Name = "ID")]
        public string AutoID
        {
            get { return _AutoID; }
            set { _AutoID = value; }
        }

        [DataMember]
        public string OtherID
        {
            get { return _OtherID; }
            set { _OtherID = value; }
        }

        [DataMember(Name = "Name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [DataMember(Name = "IdCardNo")]
        public string IdCardNo
        {
            get { return _IdCardNo; }
            set { _IdCardNo = value; }
        }

        [DataMember]
        public string Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }

        /// <summary>
        /// Birthday is a non-nullable DateTime. Both factories always assign it and use
        /// DateUtil.FromTimestamp(0) when no birthday is known.
        /// </summary>
        [DataMember]
        public DateTime Birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }

        [DataMember(Name = "PhoneNo")]
        public string PhoneNo
        {
            get { return _PhoneNo; }
            set { _PhoneNo = value; }
        }

        [DataMember]
        public string LicensePlate
        {
            get { return _LicensePlate; }
            set { _LicensePlate = value; }
        }

        /// <summary>
        /// 人员属性（1：访客，2：员工）
        /// </summary>
        [DataMember]
        public int CitizenType
        {
            get { return _CitizenType; }
            set { _CitizenType = value; }
        }

        [DataMember]
        public string Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        [DataMember]
        public string Census
        {
            get { return _Census; }
            set { _Census = value; }
        }

        [DataMember]
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        [DataMember]
        public string EmployeeType
        {
            get { return _EmployeeType; }
            set { _EmployeeType = value; }
        }

        /// <summary>
        /// 证件类型证件类型：默认为身份证，可选字段，传值为“其他证件”、“驾驶证”、“护照”、“身份证”
        /// </summary>
        [DataMember]
        public string CertificateType
        {
            get { return _CertificateType; }
            set { _CertificateType = value; }
        }

        [DataMember(Name = "CompanyId")]
        public string CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }

        /// <summary>
        /// Maps a guest to the interface model, marking the person as a guest (CitizenType 1) and
        /// leaving Address null.
        /// </summary>
        public static ZenvoVanPersInfoModel GetPersInfo(GuestInfoModel guestInfo)
        {
            ZenvoVanPersInfoModel hwPersInfo = new ZenvoVanPersInfoModel();
            hwPersInfo.AutoID = guestInfo.OtherID;
            hwPersInfo.OtherID = guestInfo.AutoID.ToString();
            hwPersInfo.Name = guestInfo.UserName;
            hwPersInfo.IdCardNo = guestInfo.IdentityNo;
            // Gender 1 maps to "男". Every other value, including 0 or an unset value, maps to "女".
            hwPersInfo.Sex = guestInfo.Gender == 1 ? "男" : "女";
            // A guest's Birthday is nullable, so a missing value is detected by a null check.
            if (guestInfo.Birthday != null)
            {
                hwPersInfo.Birthday = guestInfo.Birthday.Value;
            }
            else
            {
                hwPersInfo.Birthday = DateUtil.FromTimestamp(0);
            }
            hwPersInfo.CompanyId = guestInfo.OtherCompanyID;
            hwPersInfo.PhoneNo = guestInfo.Mobile;
            hwPersInfo.CitizenType = 1;
            hwPersInfo.Position = guestInfo.Position;
            hwPersInfo.Census = guestInfo.Census;
            // Guests never carry an address in this model, regardless of the source record.
            hwPersInfo.Address = null;
            hwPersInfo.EmployeeType = guestInfo.EmployeeType;

            // IdentityType 2, 5 and 13 map to ID card, driving licence and passport; e.g. 13
            // yields "护照". Any other code, including 0, becomes "其他证件".
            switch (guestInfo.IdentityType)
            {
                case 2:
                    {
                        hwPersInfo.CertificateType = "身份证";
                        break;
                    }
                case 5:
                    {
                        hwPersInfo.CertificateType = "驾驶证";
                        break;
                    }
                case 13:
                    {
                        hwPersInfo.CertificateType = "护照";
                        break;
                    }
                default:
                    {
                        hwPersInfo.CertificateType = "其他证件";
                        break;
                    }
            }
            return hwPersInfo;
        }

        /// <summary>
        /// Maps a user (employee) to the interface model: CitizenType 2, address from HomeAddr, and
        /// the certificate type copied as given.
        /// </summary>
        public static ZenvoVanPersInfoModel GetPersInfo(UserModel userInfo)
        {
            ZenvoVanPersInfoModel hwPersInfo = new ZenvoVanPersInfoModel();
            hwPersInfo.AutoID = userInfo.OtherID;
            hwPersInfo.OtherID = userInfo.UserNo;
            hwPersInfo.Name = userInfo.FstName;
            hwPersInfo.IdCardNo = userInfo.IdentityNo;
            hwPersInfo.Sex = userInfo.Gender == 1 ? "男" : "女";
            // A user's Birthday is a plain DateTime, so emptiness is tested with DateUtil.IsEmpty
            // rather than a null check.
            if (DateUtil.IsEmpty(userInfo.Birthday))
            {
                hwPersInfo.Birthday = DateUtil.FromTimestamp(0);
            }
            else
            {
                hwPersInfo.Birthday = userInfo.Birthday;
            }
            
            hwPersInfo.CompanyId = userInfo.OtherCompanyID;
            hwPersInfo.PhoneNo = userInfo.Mobile;
            hwPersInfo.CitizenType = 2;
            hwPersInfo.Position = userInfo.Duty;
            hwPersInfo.Census = userInfo.Census;
            hwPersInfo.Address = userInfo.HomeAddr;
            hwPersInfo.EmployeeType = userInfo.EmployeeType;
            // Copied as text with no mapping, unlike the guest overload's numeric switch.
            hwPersInfo.CertificateType = userInfo.IdentityType;
            return hwPersInfo;
        }
    }
}
