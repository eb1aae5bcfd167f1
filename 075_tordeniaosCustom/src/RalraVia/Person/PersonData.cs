/*
 * Builds the person record sent to the traffic-police platform from either a local user or a
 * guest. Both From overloads start from the constructor's defaults, then copy the name and
 * credential and map the local credential type through ConvertCredentialTypeToRalravia. They set
 * Source to 3, parse the entrance type, and fill a domicile block with fixed region codes and a
 * picture name derived from AutoID. They then attach a photo as Base64 and add a phone block only
 * when a mobile number exists. A null input returns null rather than throwing.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Pub.User;
using tordenia.os.Pub.Guest;

namespace tordenia.os.Custom.RalraVia.Person
{
    [Serializable]
    [DataContract]
    public class PersonData : PersonBase
    {
        private int source;
        private int? typeCode;
        private string securityCardNo;
        private int entranceTypeCode;
        private string pictureData;

        /// <summary>
        /// Defaults used when an instance is created directly; both From factories overwrite
        /// Source, CredentialType, CredentialNo and EntranceTypeCode afterwards.
        /// </summary>
        public PersonData()
        {
            CredentialType = 1;  // default: id_card
            CredentialNo = "";
            Source = 2;
            EntranceTypeCode = 1;   // 1:公务员，2：临时车，3：操作人员，4：人员监控，5：公共
        }

        /// <summary>
        /// IsRequired with EmitDefaultValue true means source is always written, even when it is 0.
        /// </summary>
        [DataMember(Name = "source", IsRequired = true, EmitDefaultValue = true)]
        public int Source
        {
            get { return source; }
            set { source = value; }
        }

        /// <summary>
        /// With EmitDefaultValue false, a null TypeCode is left out of the serialized output
        /// instead of being written as null.
        /// </summary>
        [DataMember(Name = "typeCode", IsRequired = false, EmitDefaultValue = false)]
        public int? TypeCode
        {
            get { return typeCode; }
            set { typeCode = value; }
        }

        [DataMember(Name = "SecurityCardNo", IsRequired = false, EmitDefaultValue = false)]
        public string SecurityCardNo
        {
            get { return securityCardNo; }
            set { securityCardNo = value; }
        }

        [DataMember(Name = "entranceTypeCode", IsRequired = true, EmitDefaultValue = true)]
        public int EntranceTypeCode
        {
            get { return entranceTypeCode; }
            set { entranceTypeCode = value; }
        }

        /// <summary>
        /// Carries no DataMember attribute, so the data contract serializer leaves the Base64 photo
        /// out of the serialized record.
        /// </summary>
        public string PictureData
        {
            get { return pictureData; }
            set { pictureData = value; }
        }

        /// <summary>
        /// Business: 根据平台用户实体转换成交警平台人员实体
        /// </summary>
        public static PersonData From(UserModel userInfo, byte[] photo)
        {
            if (userInfo == null)
            {
                return null;
            }

            PersonData data = new PersonData();
            data.CredentialType = ConvertCredentialTypeToRalravia(userInfo.IdentityTypeID);
            data.CredentialNo = userInfo.IdentityNo;
            // Records built from users or guests are tagged with source 3, replacing the
            // constructor's 2.
            data.Source = 3;
            data.PeopleName = userInfo.FstName;

            if (string.IsNullOrEmpty(userInfo.EntrancePersonType))
            {
                data.EntranceTypeCode = 1;  // 1:公务员，2：临时车，3：操作人员，4：人员监控，5：公共
            }
            else
            {
                // A non-numeric EntrancePersonType makes int.Parse throw FormatException out of
                // this method; the guest overload catches that case and falls back to 5.
                data.EntranceTypeCode = int.Parse(userInfo.EntrancePersonType);
            }

            data.Domicile = new PersonDomicileData();
            // The picture name follows the user's AutoID, e.g. AutoID 42 gives pix_user_42.
            data.Domicile.IDPic = string.Format("pix_user_{0}", userInfo.AutoID);
            data.Domicile.provinceCode = 310000000000;
            data.Domicile.cityCode = 310100000000;
            data.Domicile.districtCode = 310109000000;
            data.Domicile.streetCode = 310109010000;
            // Only Gender 1 maps to genderCode 1; any other value becomes 0.
            data.Domicile.genderCode = (userInfo.Gender == 1) ? 1 : 0;

            // A null or empty photo array yields an empty string, not null, so PictureData is
            // always set on this path.
            data.PictureData = ((photo == null) || (photo.Length == 0)) ? "" : Convert.ToBase64String(photo);
            // The phone block reuses the name and the already mapped credential type and number,
            // so it must come after those assignments.
            if (!string.IsNullOrEmpty(userInfo.Mobile))
            {
                data.Phone1 = new PersonPhoneData();
                data.Phone1.no = userInfo.Mobile;
                data.Phone1.name = data.PeopleName;
                data.Phone1.credentialType = data.CredentialType;
                data.Phone1.credentialNo = data.CredentialNo;
            }

            return data;
        }

        /// <summary>
        /// Business: 根据平台访客信息实体转换成交警平台人员实体
        /// </summary>
        public static PersonData From(GuestInfoModel guestInfo)
        {
            if (guestInfo == null)
            {
                return null;
            }

            PersonData data = new PersonData();
            data.CredentialType = ConvertCredentialTypeToRalravia(guestInfo.IdentityType);
            data.CredentialNo = guestInfo.IdentityNo;
            data.Source = 3;
            data.PeopleName = guestInfo.UserName;

            if (string.IsNullOrEmpty(guestInfo.EntrancePersonType))
            {
                data.EntranceTypeCode = 5;  // 1:公务员，2：临时车，3：操作人员，4：人员监控，5：公共
            }
            else
            {
                // Unlike the user overload, a non-numeric entrance type is caught here and
                // replaced with the public default 5.
                try
                {
                    data.EntranceTypeCode = int.Parse(guestInfo.EntrancePersonType);
                }
                catch (Exception)
                {
                    data.EntranceTypeCode = 5;
                }
            }

            data.Domicile = new PersonDomicileData();
            data.Domicile.IDPic = string.Format("pic_guest_{0}", guestInfo.AutoID);
            data.Domicile.provinceCode = 310000000000;
            data.Domicile.cityCode = 310100000000;
            data.Domicile.districtCode = 310109000000;
            data.Domicile.streetCode = 310109010000;
            data.Domicile.genderCode = (guestInfo.Gender == 1) ? 1 : 0;

            // Declared outside the try so the catch block can log which path failed; it stays null
            // when the photo field is empty.
            string relativePhotoFile = null;
            try
            {
                if (string.IsNullOrEmpty(guestInfo.Photo))
                {
                    Logger.GetRoot().Warn(string.Format("人员不存在证件相片：姓名={0},证件={1}", guestInfo.UserName, guestInfo.IdentityNo));
                }
                else
                {
                    // The stored photo path is relative and is prefixed with Config.YktPath;
                    // reading or conversion errors fall to the catch below.
                    relativePhotoFile = Config.YktPath + guestInfo.Photo;

                    data.PictureData = ImageConvertUtil.ImageToBase64String(relativePhotoFile);
                }
            }
            catch (Exception ex)
            {
                // Photo failures are logged and swallowed, so the record is still returned with
                // PictureData left null.
                Logger.GetRoot().Warn(string.Format("证件相片读取失败：{0}", relativePhotoFile), ex);
            }
            
            if (!string.IsNullOrEmpty(guestInfo.Mobile))
            {
                data.Phone1 = new PersonPhoneData();
                data.Phone1.no = guestInfo.Mobile;
                data.Phone1.name = data.PeopleName;
                data.Phone1.credentialType = data.CredentialType;
                data.Phone1.credentialNo = data.CredentialNo;
            }

            return data;
        }

        /// <summary>
        /// 本地证件类型转换到交警平台证件类型
        /// </summary>
        public static int ConvertCredentialTypeToRalravia(int credentialType)
        {
            /*
             * 交警平台的证件类型:
             * 111	居民身份证	
             * 990	统一社会信用代码	
             * 114	临时居民身份证	
             * 414	台湾居民往来大陆通行证	
             * 516	军官证
             */

            int ralraviaCredentialType = 990;  //默认统一社会信用代码

            // Unlisted local codes keep the 990 default, as do 3 to 6 and 1000 explicitly; e.g. 1
            // gives 111, 7 gives 114, and 1001 gives 516.
            switch (credentialType)
            {
                case 1:  // 身份证
                    ralraviaCredentialType = 111;
                    break;
                case 7:  // 临时身份证
                    ralraviaCredentialType = 114;
                    break;
                case 13: // 大陆来往港澳通行证
                    ralraviaCredentialType = 414;
                    break;
                case 3:  //外国人居住证
                case 4:
                case 5:  // 港澳台居住证
                case 6:  // 居留证
                    ralraviaCredentialType = 990; // 统一社会信用代码
                    break;
                case 1000:  //营业执照
                    ralraviaCredentialType = 990;
                    break;
                case 1001:  //士兵证
                    ralraviaCredentialType = 516;
                    break;
                case 1005:  //港澳通行证
                    ralraviaCredentialType = 516;
                    break;
            }

            return ralraviaCredentialType;
        }
    }
}
