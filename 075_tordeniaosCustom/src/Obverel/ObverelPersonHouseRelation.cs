/*
 * Builds the record that links a person to a house for upload. The constructor fills CommunityCode
 * from ObverelConfig and sets DataStatus to 0. From then takes a user and a room and fills in the
 * person and house IDs. DataSourceID is a hash of the user number and room AutoID joined by an
 * underscore; for example, user number U1 with AutoID 5 hashes the string U1_5.
 */
using System.Runtime.Serialization;
using tordenia.os.Pub.Room;
using tordenia.os.Pub.User;
using tordenia.os.Util;

namespace tordenia.os.Custom.Obverel
{
    /// <summary>
    /// Members without an explicit Name serialize under their property names, such as DataSourceID.
    /// CommunityCode and SubHouseNumber use the names given in their attributes. RelationType is an
    /// int with EmitDefaultValue false, so a value of 0 is omitted.
    /// </summary>
    [DataContract]
    public class ObverelPersonHouseRelation : ResultData
    {
        /// <summary>
        /// 数据唯一标识，准确反映数据来源，无法提供数据来源时建议用数据ID hash值加严格检查来保存
        /// </summary>
        [DataMember]
        public string DataSourceID { get; set; }

        /// <summary>
        /// 人员ID预留。目前该数据ID为证件号码signid
        /// </summary>
        [DataMember]
        public string PersonID { get; set; }

        /// <summary>
        /// 房屋ID预留。目前系统中没有房屋信息，但是房间信息有房间ID。
        /// </summary>
        [DataMember]
        public string HouseID { get; set; }

        /// <summary>
        /// 变更，由房屋自定义属性类型和标识字段类型合并而成
        /// </summary>
        [DataMember(IsRequired = false,EmitDefaultValue = false)]
        public int RelationType { get; set; }

        /// <summary>
        /// 5分类字段,5-其它,字符串(预留)如带租单位，可填写作为房客还是租客等
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string RelationshipWithOwner { get; set; }

        /// <summary>
        /// 房屋流动产权的使用开始日期
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string StartDate { get; set; }

        /// <summary>
        /// 房屋流动产权的使用结束日期
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string EndDate { get; set; }

        /// <summary>
        /// 社区标准代码
        /// </summary>
        [DataMember(Name = "Community_Code")]
        public string CommunityCode { get; set; }

        /// <summary>
        /// 数据状态1=增加；2=修改；3=删除；
        /// </summary>
        [DataMember]
        public int DataStatus { get; set; }

        /// <summary>
        /// 分户门牌
        /// </summary>
        [DataMember(Name = "SubHouse_Number",IsRequired = false,EmitDefaultValue = false)]
        public string SubHouseNumber { get; set; }

        public ObverelPersonHouseRelation()
        {
            CommunityCode =ObverelConfig.CommunityCode;
            // 0 is not one of the documented status codes 1 to 3, so a status has to be assigned
            // before upload for the record to carry one.
            DataStatus = 0;
        }

        public static ObverelPersonHouseRelation From(UserModel userInfo,RoomModel uploadData)
        {
            // Only a null room is handled here. userInfo must be non-null, because it is read
            // directly below.
            if (uploadData == null)
                return null;
            var p = new ObverelPersonHouseRelation();
            p.DataSourceID = ObverelUtil.Hash(string.Format("{0}_{1}", userInfo.UserNo, uploadData.AutoID));
            p.PersonID = userInfo.IdentityNo;
            // The house record is built only to get its DataSourceID. RelationType, the dates and
            // SubHouseNumber stay unset, so they are omitted from the output.
            var house = ObverelHouseInfo.From(uploadData);
            // HouseID reuses the house record's DataSourceID, so the link points at whatever ID
            // ObverelHouseInfo.From derives for this room.
            p.HouseID = house.DataSourceID;
            return p;
        }

        
    }
}
