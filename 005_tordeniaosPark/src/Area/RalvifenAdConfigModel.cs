/*
 * Carries one ad-configuration record for an area in a WCF-style data contract, extending
 * ResultData so the record can travel in the same response shape as other results. Each public
 * property is a plain get/set over its own private field, with no validation, conversion or
 * cross-field checks. Every data member is marked not required, so a payload that omits a field
 * deserializes to that type's default (0, null, false or DateTime.MinValue) rather than failing.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Area
{
    /// <summary>
    /// Only members tagged DataMember take part in DataContractSerializer output, so the private
    /// backing fields are never written directly and a new property needs its own DataMember tag to
    /// be sent.
    /// </summary>
    [DataContract]
    public class RalvifenAdConfigModel : ResultData
    {
        #region
        /// <summary>
        /// Stays 0 when the field is absent from the payload, so 0 cannot be told apart from a
        /// record with no key.
        /// </summary>
        private int areaID;

        /// <summary>
        /// 主键ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public int AreaID
        {
            get { return areaID; }
            set { areaID = value; }
        }
        private string appID;

        [DataMember(IsRequired = false)]
        public String AppID
        {
            get { return appID; }
            set { appID = value; }
        }
        /// <summary>
        /// Serialized like every other member, so it goes out in any response built from this
        /// object.
        /// </summary>
        private String secret;

        [DataMember(IsRequired = false)]
        public String Secret
        {
            get { return secret; }
            set { secret = value; }
        }
        private String cityID;

        /// <summary>
        /// 城市编号
        /// </summary>
        [DataMember(IsRequired = false)]
        public String CityID
        {
            get { return cityID; }
            set { cityID = value; }
        }
        /// <summary>
        /// Kept as one raw string; nothing here splits it, so "3,7" reaches callers unchanged and
        /// they must split on the comma themselves.
        /// </summary>
        private String parkID;

        /// <summary>
        /// 广告车场编号(若广告位与车场有关联,此处会有值,以“,”分开)
        /// </summary>
        [DataMember(IsRequired = false)]
        public String ParkID
        {
            get { return parkID; }
            set { parkID = value; }
        }
        /// <summary>
        /// Like the other Boolean switches below, this defaults to false when omitted, so a missing
        /// flag leaves that playback turned off.
        /// </summary>
        private bool enableInLicensePlate;

        /// <summary>
        /// 启用车牌识别等待期间轮播
        /// </summary>
        [DataMember(IsRequired = false)]
        public Boolean EnableInLicensePlate
        {
            get { return enableInLicensePlate; }
            set { enableInLicensePlate = value; }
        }
        private bool enableInPay;

        /// <summary>
        /// 启用支付成功页面轮播
        /// </summary>
        [DataMember(IsRequired = false)]
        public Boolean EnableInPay
        {
            get { return enableInPay; }
            set { enableInPay = value; }
        }
        private bool playInMp;

        /// <summary>
        /// 允许小程序播放该广告
        /// </summary>
        [DataMember(IsRequired = false)]
        public Boolean PlayInMp
        {
            get { return playInMp; }
            set { playInMp = value; }
        }
        private bool playInMini;

        /// <summary>
        /// 允许小盒子播放该广告
        /// </summary>
        [DataMember(IsRequired = false)]
        public Boolean PlayInMini
        {
            get { return playInMini; }
            set { playInMini = value; }
        }
        private bool playInApp;

        [DataMember(IsRequired = false)]
        public Boolean PlayInApp
        {
            get { return playInApp; }
            set { playInApp = value; }
        }
        private bool playInFuwu;

        [DataMember(IsRequired = false)]
        public Boolean PlayInFuwu
        {
            get { return playInFuwu; }
            set { playInFuwu = value; }
        }
        private bool enabled;

        [DataMember(IsRequired = false)]
        public Boolean Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        private int createOperID;

        /// <summary>
        /// 创建人
        /// </summary>
        [DataMember(IsRequired = false)]
        public int CreateOperID
        {
            get { return createOperID; }
            set { createOperID = value; }
        }
        /// <summary>
        /// An absent date deserializes to DateTime.MinValue, not null, so callers cannot detect a
        /// missing timestamp by a null check.
        /// </summary>
        private DateTime createDate;

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }
        private int updateOperID;

        /// <summary>
        /// 更新人
        /// </summary>
        [DataMember(IsRequired = false)]
        public int UpdateOperID
        {
            get { return updateOperID; }
            set { updateOperID = value; }
        }
        private DateTime updateDate;

        /// <summary>
        /// 更新时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }
        /// <summary>
        /// Set independently of ParkID; nothing in this class derives the name from the ID list or
        /// keeps the two in step.
        /// </summary>
        private string parkName;

        /// <summary>
        /// 广告所属车场名称
        /// </summary>
        [DataMember(IsRequired = false)]
        public String ParkName
        {
            get { return parkName; }
            set { parkName = value; }
        }

        #endregion
    }
}
