/*
 * Builds a lodging-registration record from a user and an optional room, for data-contract
 * serialization under the short field names set in the DataMember attributes. Members with no Name
 * in the attribute serialize under their property names. From copies identity, contact and photo
 * data and formats dates with DateUtil. It resolves the nationality code through the CountryList
 * system type and fills the district fields from BravovexConfig. It returns null when the user is
 * null or the nationality lookup finds nothing.
 */
using System;
using System.Runtime.Serialization;

using tordenia.os.Pub.User;
using tordenia.os.Pub.Room;
using tordenia.os.Pub.SysType;
using tordenia.os.Util;

namespace tordenia.os.Custom.Bravovex {
    /// <summary>
    /// 住宿登记对象
    /// </summary>
    [DataContract]
    public class BravovexPersonInfo : ResultData {
        /// <summary>
        /// 数据来源
        /// </summary>
        [DataMember(Name = "XXZJW")]
        public string DataSourceID { get; set; }
        /// <summary>
        /// 居民身份证号
        /// </summary>
        [DataMember(Name = "GMSFHM")]
        public string CitizenIDNumber { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember(Name = "XM")]
        public string Name { get; set; }
        /// <summary>
        /// 用户证件代码
        /// </summary>
        [DataMember(Name = "CYZJDM")]
        public int IDType { get; set; }
        /// <summary>
        /// 证件号码
        /// </summary>
        [DataMember(Name = "ZJHM")]
        public string IDNumber { get; set; }
        /// <summary>
        /// 证件失效期
        /// </summary>
        [DataMember(Name = "ZJYXQZ")]
        public string ExpireDate { get; set; }
        /// <summary>
        /// 外文姓
        /// </summary>
        [DataMember]
        public string WWX { get; set; }
        /// <summary>
        /// 外文名
        /// </summary>
        [DataMember]
        public string WWM { get; set; }
        /// <summary>
        /// 性别代码
        /// </summary>
        [DataMember(Name = "XBDM")]
        public string GenderCode { get; set; }
        /// <summary>
        /// 民族代码
        /// </summary>
        [DataMember]
        public string MZDM { get; set; }
        /// <summary>
        /// 出生日期
        /// </summary>
        [DataMember]
        public string CSRQ { get; set; }
        /// <summary>
        /// 国籍（地区）代码
        /// </summary>
        [DataMember]
        public string GJDQ { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        [DataMember]
        public string LXDH { get; set; }
        /// <summary>
        /// 入住记录标识号
        /// </summary>
        [DataMember]
        public string RXBSH { get; set; }
        /// <summary>
        /// 经营地址标准GIS编码
        /// </summary>
        [DataMember]
        public string DZBM { get; set; }
        /// <summary>
        /// 场所地址名称
        /// </summary>
        [DataMember]
        public string DZMC { get; set; }
        /// <summary>
        /// 所在市、区、县
        /// </summary>
        [DataMember]
        public string SZSQC { get; set; }
        /// <summary>
        /// 所在街镇、乡
        /// </summary>
        [DataMember]
        public string SZJWQ { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public string CJSJ { get; set; }
        /// <summary>
        /// 入住管理执行类别
        /// </summary>
        [DataMember(IsRequired = false)]
        public string RKGLZXLBDM { get; set; }
        /// <summary>
        /// 注销时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ZXSJ { get; set; }
        /// <summary>
        /// 图像
        /// </summary>
        [DataMember(Name = "XP_DATA")]
        public string Picture { get; set; }
        /// <summary>
        /// 采集方式代码
        /// </summary>
        [DataMember(Name = "rxcjfs")]
        public string PhotoCollectType { get; set; }

        /// <summary>
        /// A parameterless constructor, used by From and available to the serializer.
        /// </summary>
        public BravovexPersonInfo() {
        }

        /// <summary>
        /// 从用户转换
        /// </summary>
        public static BravovexPersonInfo From(UserModel uploadData, RoomModel roomInfo) {
            // Callers must expect null here and again when the country lookup fails.
            if (uploadData == null) return null;
            BravovexPersonInfo info = new BravovexPersonInfo();

            // UserNo becomes the source id, and IdentityNo fills both the citizen number and the
            // document number.
            info.DataSourceID = uploadData.UserNo;
            info.CitizenIDNumber = uploadData.IdentityNo;
            info.Name = uploadData.FstName;
            info.IDType = uploadData.IdentityTypeID;
            info.IDNumber = uploadData.IdentityNo;
            // Expiry and birth dates are formatted only when DateUtil does not treat them as
            // empty; otherwise the fields stay null.
            if (!DateUtil.IsEmpty(uploadData.IdentityExpireDate))
                info.ExpireDate = DateUtil.ToShortText(uploadData.IdentityExpireDate);
            info.WWX = uploadData.FstName;
            info.WWM = uploadData.SndName;
            info.GenderCode = uploadData.Gender.ToString();
            // NationID is padded to two digits, so 5 gives "05", while 12 and 123 stay unchanged
            // because PadLeft never truncates.
            info.MZDM = uploadData.NationID.ToString().PadLeft(2, '0');
            if (!DateUtil.IsEmpty(uploadData.Birthday))
                info.CSRQ = DateUtil.ToShortText(uploadData.Birthday);
            // A Country of 0 or less skips the lookup and leaves GJDQ null; a positive code with
            // no CountryList entry drops the whole record after a warning.
            if (uploadData.Country > 0) {
                SysTypeService sysTypeSvr = ObjectFactory.GetService<SysTypeService>();
                SysTypeModel sysType = sysTypeSvr.GetModelByID("CountryList", uploadData.Country.ToString());
                if (sysType == null) {
                    Logger.GetRoot().Warn(string.Format("{0}持卡人的国籍（地区）代码{1}不存在。", uploadData.FstName, uploadData.Country));
                    return null;
                }
                info.GJDQ = sysType.ItemValue;
            }
            info.LXDH = uploadData.Mobile;
            // The record id joins CompanyCode, today's short date text and AutoID padded to six
            // digits, so AutoID 42 contributes "000042", and the same user converted twice on one
            // day gets the same id.
            info.RXBSH = uploadData.CompanyCode + DateUtil.ToShortText(DateTime.Now) + uploadData.AutoID.ToString().PadLeft(6, '0');
            // With no room, both address fields stay null.
            info.DZBM = roomInfo == null ? null : roomInfo.Code;
            info.DZMC = roomInfo == null ? null : roomInfo.FullName;
            info.SZSQC = BravovexConfig.SBSZSQC;
            info.SZJWQ = BravovexConfig.SBSZJWQ;
            // The creation time is taken from the clock at conversion, not from the user's data.
            info.CJSJ = DateUtil.ToLongText(DateTime.Now);
            // Only SyncType 3 sets RKGLZXLBDM to "9" and ZXSJ to the creation time; for other
            // types both remain null, which their IsRequired = false attributes allow.
            if (uploadData.SyncType == 3) {
                info.RKGLZXLBDM = "9";
                info.ZXSJ = info.CJSJ;
            }
            // The photo bytes are Base64 encoded only when present and non-empty; otherwise
            // Picture stays null.
            if (uploadData.Photo != null && uploadData.Photo.Length > 0) {
                info.Picture = Convert.ToBase64String(uploadData.Photo);
            }
            info.PhotoCollectType = uploadData.PhotoCollectType.ToString();
            
            return info;
        }
    }
}
