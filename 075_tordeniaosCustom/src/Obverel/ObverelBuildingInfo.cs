/*
 * Maps a BuildingModel into a data contract for building upload; the constructor takes community
 * code and coordinates from ObverelConfig. Setting Address also recomputes DataSourceID as
 * ObverelUtil.Hash of CommunityCode + "_" + address. CommunityCode must therefore already hold its
 * final value when Address is assigned. The constructor sets it first, and From relies on that
 * order.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Pub.Room;
using tordenia.os.Util;

namespace tordenia.os.Custom.Obverel
{
    [DataContract]
    public class ObverelBuildingInfo : ResultData
    {
        // 数据来源标识
        [DataMember]
        public string DataSourceID { get; set; }

        [DataMember]
        public String Longitude { get; set; }

        [DataMember]
        public String Latitude { get; set; }

        [DataMember]
        public String Address { set { _address = value; DataSourceID = ObverelUtil.Hash(CommunityCode + "_" + _address); } get { return _address; } }
        private String _address = null;
        [DataMember]
        public int BuildingNo { get; set; }

        [DataMember]
        public int Layer { get; set; }

        [DataMember]
        public int Unit { get; set; }

        /// <summary>
        /// Label is left out of the output when it is null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public String Label { get; set; }
        /// <summary>
        /// 1-普通楼栋 2-商铺楼栋
        /// </summary>
        [DataMember]
        public int Type { get; set; }

        [DataMember(Name="Community_Code")]
        public String CommunityCode { get; set; }

        [DataMember]
        public int DataStatus { get; set; }

        /// <summary>
        /// Type defaults to 1 (ordinary building per its comment) and DataStatus to 0. From
        /// replaces Type and the coordinates with the model's values.
        /// </summary>
        public ObverelBuildingInfo()
        {
            CommunityCode = ObverelConfig.CommunityCode;
            DataStatus = 0;
            Type = 1;
            Longitude = ObverelConfig.Longitude;
            Latitude = ObverelConfig.Latitude;
        }

        public static ObverelBuildingInfo From(BuildingModel uploadData)
        {
            if (uploadData == null) return null;
            var building = new ObverelBuildingInfo();
            building.Address = uploadData.FullName;
            building.Type = uploadData.BuildingType;
            building.Longitude = uploadData.Longitude.ToString();// 东经度
            building.Latitude = uploadData.Latitude.ToString();// 北纬度
            int no = 0;
            // FullName has 幢 and 栋 removed and must then parse as an integer. "12幢" gives 12,
            // while "A12" throws with a message asking for digits, optionally followed by either
            // character.
            if (!int.TryParse(uploadData.FullName.Replace("幢", "").Replace("栋", ""), out no))
            {
                throw new Exception(("楼栋【" + uploadData.FullName + "】必须填写数字或者在数字后带‘幢’或‘栋’"));
            }
            building.BuildingNo = no;
            building.Layer = uploadData.FloorNumber;
            building.Unit = uploadData.CellNumber;
            return building;
        }
    }
}
