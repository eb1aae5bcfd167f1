/*
 * Describes one dormitory or house record, serialized as a data contract and built from a
 * RoomModel. From checks the building number, copies the room fields onto a new instance and then
 * calls GenerateHouseName. GenerateHouseName joins those fields into HouseName, and the HouseName
 * setter also computes DataSourceID from CommunityCode and the name. The order matters: the
 * constructor sets CommunityCode from ObverelConfig before the name is assigned, so the hash
 * includes that community code.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using tordenia.os.Pub.Room;
using tordenia.os.Util;
using tordenia.os.Pub.Company;

namespace tordenia.os.Custom.Obverel
{
    /// <summary>
    /// 宿舍或房屋
    /// </summary>
    [DataContract]
    public class ObverelHouseInfo : ResultData
    {
        /// <summary>
        /// Backing field for HouseName, so the setter can recompute DataSourceID every time the
        /// name is assigned.
        /// </summary>
        string _houseName = null;

        /// <summary>
        /// 确保Data Source ID唯一性
        /// </summary>
        [DataMember]
        public String DataSourceID { get; set; }

        /// <summary>
        /// 栋号
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String BuildingNo { get; set; }

        /// <summary>
        /// 单元
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String Unit { get; set; }

        /// <summary>
        /// 楼层
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public Int32 Floor { get; set; }

        /// <summary>
        /// 门牌号
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String GatehouseNo { get; set; }

        /// <summary>
        /// 居住类型编码
        /// </summary>
        [DataMember]
        public Int32 LiveingType { get; set; }

        /// <summary>
        /// 屋名
        /// </summary>
        [DataMember]
        public String HouseName
        {
            get
            {
                return _houseName;
            }
            set
            {
                _houseName = value;
                // Hashes "CommunityCode_houseName", so two houses with the same name in different
                // communities get different IDs. DataSourceID is only recomputed here, so changing
                // CommunityCode after the name is set leaves the old ID in place.
                DataSourceID = ObverelUtil.Hash( string.Format("{0}_{1}",CommunityCode,_houseName) );
            }
        }

        /// <summary>
        /// 分室数比
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false, Name = "SubHouse_Number")]
        public Int32 SubHouseNumber { get; set; }

        /// <summary>
        /// 租赁方式
        /// </summary>
        [DataMember]
        public String RentType { get; set; }

        /// <summary>
        /// 小区码
        /// </summary>
        [DataMember(Name = "Community_Code")]
        public String CommunityCode { get; set; }

        /// <summary>
        /// 数据操作状态
        /// </summary>
        [DataMember]
        public Int32 DataStatus { get; set; }

        /// <summary>
        /// Sets CommunityCode first, so the HouseName setter already has a community code when From
        /// names the house.
        /// </summary>
        public ObverelHouseInfo()
        {
            /// 小区码
            this.CommunityCode = ObverelConfig.CommunityCode;
            /// 数据操作状态
            this.DataStatus = 0;
        }

        /// <summary>
        /// Returns null for null input and throws when Building is not a plain number.
        /// </summary>
        public static ObverelHouseInfo From(RoomModel uploadData)
        {
            if ( uploadData == null )
            {
                return null;
            }

            /// 栋号必须为整数
            int buildingNo = 0;
            // One "幢" or "栋" suffix is stripped before parsing: "3幢" gives 3, while "A栋" throws.
            // An empty or null Building skips the check and buildingNo stays 0.
            if (!string.IsNullOrEmpty(uploadData.Building) && !Int32.TryParse(uploadData.Building.Replace("幢", "").Replace("栋", ""), out buildingNo))
            {
                throw new Exception(string.Format("楼栋【{0}】必须填写数字或者在数字后带‘幢’或‘栋’", uploadData.Building));
            }

            ObverelHouseInfo info = new ObverelHouseInfo();

            // When Building was empty this stores "0", which GenerateHouseName then writes as
            // "0幢".
            info.BuildingNo = buildingNo.ToString();
            info.Unit = uploadData.Cells;
            info.Floor = uploadData.FloorSeqNo;
            // This cast throws InvalidCastException if the room object is not an
            // UptownStructModel.
            info.GatehouseNo = ((UptownStructModel)uploadData).FullName;
            info.LiveingType = uploadData.LivingSituationType;
            // Must run after BuildingNo, Unit, Floor and GatehouseNo are set, because it reads
            // them all.
            info.GenerateHouseName();
            info.RentType = "9";

            return info;
        }

        /// <summary>
        /// 合成屋名
        /// </summary>
        private void GenerateHouseName()
        {
            // Example: BuildingNo "3", Unit "2单元", Floor 5 and GatehouseNo "501" give
            // "3幢2单元5楼501". An empty part is skipped without a separator.
            StringBuilder name = new StringBuilder();

            if (!string.IsNullOrEmpty(BuildingNo))
            {
                name.Append( BuildingNo ).Append("幢");
            }

            if (!string.IsNullOrEmpty(Unit))
            {
                name.Append( Unit );
            }

            // Floor 0 is treated as no floor and left out. A negative floor is still appended, for
            // example "-1楼".
            if (Floor != 0)
            {
                name.Append( Floor ).Append("楼");
            }

            if (!string.IsNullOrEmpty(this.GatehouseNo))
            {
                name.Append( GatehouseNo );
            }

            HouseName = name.ToString();
        }
    }
}
