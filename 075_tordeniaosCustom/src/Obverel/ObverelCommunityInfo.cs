/*
 * A data contract describing a community: its name, address, region codes, coordinates, property
 * company and committee contacts, and police area. The parameterless constructor fills it from
 * configuration. It copies almost every value from ObverelConfig, stamps a zero status and the
 * current time, and leaves the object ready to serialize. Many members use EmitDefaultValue =
 * false, so an unset string or an integer left at 0 is dropped from the output. The plain
 * [DataMember] members are always written.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Acss.Door;
using tordenia.os.Pub.Guest;
using tordenia.os.Pub.Room;
using tordenia.os.Util;
using tordenia.os.Acss.DoorStatus;
using tordenia.os.Acss.Card;

namespace tordenia.os.Custom.Obverel
{
    /// <summary>
    /// Serialization is driven by the attributes on the properties; the private m_ fields carry no
    /// DataMember of their own.
    /// </summary>
    [DataContract]
    public class ObverelCommunityInfo : ResultData
    {
        private string m_CommunityName;
        private string m_CommunityAddress;
        private string m_PropertyCompanyPhoneNumber;
        private string m_PlaceCode;
        private string m_StreetCode;
        private string m_AreaCode;
        private string m_DataSourceID;
        private int m_MapType;
        private string m_Longitude;
        private string m_Latitude;
        private string m_CommunityCode;
        private string m_PropertyCompanyName;
        private string m_PropertyCompanyContacts;
        private string m_UnifiedSocialCreditCode;
        private int m_BuildingNumber;
        private string m_OwnerCommitteeName;
        private string m_DirectorOwnersCommitteeName;
        private string m_DirectorOwnersCommitteeTel;
        private string m_PoliceResponsibilityArea;
        private int m_DataStatus;
        private string m_DataUpdateTime;
        private string m_PoliceStation;

        /// <summary>
        /// Always emitted, so a null name from config is written as null rather than left out.
        /// </summary>
        [DataMember]
        public string CommunityName
        {
            get { return m_CommunityName; }
            set { m_CommunityName = value; }
        }

        /// <summary>
        /// Left out of the output when null, because EmitDefaultValue is false.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string CommunityAddress
        {
            get { return m_CommunityAddress; }
            set { m_CommunityAddress = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string PropertyCompanyPhoneNumber
        {
            get { return m_PropertyCompanyPhoneNumber; }
            set { m_PropertyCompanyPhoneNumber = value; }
        }

        [DataMember]
        public string PlaceCode
        {
            get { return m_PlaceCode; }
            set { m_PlaceCode = value; }
        }

        [DataMember]
        public string StreetCode
        {
            get { return m_StreetCode; }
            set { m_StreetCode = value; }
        }

        [DataMember]
        public string AreaCode
        {
            get { return m_AreaCode; }
            set { m_AreaCode = value; }
        }

        [DataMember]
        public string DataSourceID
        {
            get { return m_DataSourceID; }
            set { m_DataSourceID = value; }
        }

        /// <summary>
        /// An integer with EmitDefaultValue false: a MapType of 0 is dropped entirely, so a
        /// receiver sees no MapType at all rather than 0.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int MapType
        {
            get { return m_MapType; }
            set { m_MapType = value; }
        }

        [DataMember]
        public string Longitude
        {
            get { return m_Longitude; }
            set { m_Longitude = value; }
        }

        [DataMember]
        public string Latitude
        {
            get { return m_Latitude; }
            set { m_Latitude = value; }
        }

        /// <summary>
        /// Written under the wire name Community_Code instead of the property name.
        /// </summary>
        [DataMember(Name = "Community_Code")]
        public string CommunityCode
        {
            get { return m_CommunityCode; }
            set { m_CommunityCode = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string PropertyCompanyName
        {
            get { return m_PropertyCompanyName; }
            set { m_PropertyCompanyName = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string PropertyCompanyContacts
        {
            get { return m_PropertyCompanyContacts; }
            set { m_PropertyCompanyContacts = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string UnifiedSocialCreditCode
        {
            get { return m_UnifiedSocialCreditCode; }
            set { m_UnifiedSocialCreditCode = value; }
        }

        /// <summary>
        /// A BuildingNumber of 0 is dropped from output, the same as MapType.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int BuildingNumber
        {
            get { return m_BuildingNumber; }
            set { m_BuildingNumber = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string OwnerCommitteeName
        {
            get { return m_OwnerCommitteeName; }
            set { m_OwnerCommitteeName = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string DirectorOwnersCommitteeName
        {
            get { return m_DirectorOwnersCommitteeName; }
            set { m_DirectorOwnersCommitteeName = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string DirectorOwnersCommitteeTel
        {
            get { return m_DirectorOwnersCommitteeTel; }
            set { m_DirectorOwnersCommitteeTel = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string PoliceResponsibilityArea
        {
            get { return m_PoliceResponsibilityArea; }
            set { m_PoliceResponsibilityArea = value; }
        }

        /// <summary>
        /// Always emitted; the constructor sets it to 0, so it is written as 0 unless a caller
        /// changes it.
        /// </summary>
        [DataMember]
        public int DataStatus
        {
            get { return m_DataStatus; }
            set { m_DataStatus = value; }
        }

        /// <summary>
        /// Holds the time as text. The constructor fills it with DateUtil.ToLongText of the local
        /// clock, so it reflects construction time, not serialization time.
        /// </summary>
        [DataMember]
        public string DataUpdateTime
        {
            get { return m_DataUpdateTime; }
            set { m_DataUpdateTime = value; }
        }

        [DataMember]
        public string PoliceStation
        {
            get { return m_PoliceStation; }
            set { m_PoliceStation = value; }
        }

        /// <summary>
        /// 从配置文件中加载属性
        /// </summary>
        public ObverelCommunityInfo()
        {

            // Each value comes through its ObverelConfig property, so any default or failure
            // behaviour for a missing setting is decided there, not here.
            this.CommunityName = ObverelConfig.CommunityName;
            this.CommunityAddress = ObverelConfig.CommunityAddress;
            this.PropertyCompanyPhoneNumber = ObverelConfig.PropertyCompanyPhoneNumber;
            this.PlaceCode = ObverelConfig.PlaceCode;
            this.StreetCode = ObverelConfig.StreetCode;
            this.AreaCode = ObverelConfig.AreaCode;
            // DataSourceID comes from the general park ID, not from ObverelConfig, so it follows
            // whatever Config.ParkID holds.
            this.DataSourceID = Config.ParkID;
            this.MapType = ObverelConfig.MapType;
            this.Longitude = ObverelConfig.Longitude;
            this.Latitude = ObverelConfig.Latitude;
            this.CommunityCode = ObverelConfig.CommunityCode;
            this.PropertyCompanyName = ObverelConfig.PropertyCompanyName;
            this.PropertyCompanyContacts = ObverelConfig.PropertyCompanyContacts;
            this.UnifiedSocialCreditCode = ObverelConfig.UnifiedSocialCreditCode;
            this.BuildingNumber = ObverelConfig.BuildingNumber;
            this.OwnerCommitteeName = ObverelConfig.OwnerCommitteeName;
            this.DirectorOwnersCommitteeName = ObverelConfig.DirectorOwnersCommitteeName;
            this.DirectorOwnersCommitteeTel = ObverelConfig.DirectorOwnersCommitteeTel;
            this.PoliceResponsibilityArea = ObverelConfig.PoliceResponsibilityArea;
            // Every new instance starts with status 0; this value is not read from configuration.
            this.DataStatus = 0;
            // Stamped once from local DateTime.Now; an instance kept and serialized later still
            // carries its creation time.
            this.DataUpdateTime = DateUtil.ToLongText(DateTime.Now);
            this.PoliceStation = ObverelConfig.PoliceStation;
        }
    }
}
