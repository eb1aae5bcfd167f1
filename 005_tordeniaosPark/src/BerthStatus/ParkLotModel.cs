/*
 * Describes a parking space, or a group of spaces, as a data contract, and builds the group form
 * from a JSON token. ParkLotModel carries one space's position, size, map, area, probe and plate
 * data. ParkLotGroupInfoModel adds no fields of its own. It reuses the inherited ones and adds a
 * factory that copies group data from JSON into them.
 */
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.BerthStatus
{
    /// <summary>
    /// 车位信息
    /// </summary>
    [DataContractAttribute]
    public class ParkLotModel : ResultData
    {
        [DataMemberAttribute(IsRequired = false)]
        public int SyncType { get; set; }

        [DataMemberAttribute]
        public long SeqNo { get; set; }

        /// <summary>
        /// 车位号
        /// </summary>
        [DataMemberAttribute]
        public string ParkLotNo { get; set; }

        /// <summary>
        /// 车位高
        /// </summary>
        [DataMemberAttribute]
        public int ParkLotHeight { get; set; }

        /// <summary>
        /// 车位宽
        /// </summary>
        [DataMemberAttribute]
        public int ParkLotWidth { get; set; }

        /// <summary>
        /// X坐标
        /// </summary>
        [DataMemberAttribute]
        public int ParkLotX { get; set; }

        /// <summary>
        /// Y坐标
        /// </summary>
        [DataMemberAttribute]
        public int ParkLotY { get; set; }

        /// <summary>
        /// 车位角度
        /// </summary>
        [DataMemberAttribute]
        public int ParkLotAngle { get; set; }

        /// <summary>
        /// 车位名称
        /// </summary>
        [DataMemberAttribute]
        public string ParkLotName { get; set; }

        /// <summary>
        /// 地图编号
        /// </summary>
        [DataMemberAttribute]
        public string MapNo { get; set; }

        /// <summary>
        /// 地图名称
        /// </summary>
        [DataMemberAttribute]
        public string MapName { get; set; }

        /// <summary>
        /// 区域编号
        /// </summary>
        [DataMemberAttribute]
        public string AreaNo { get; set; }

        /// <summary>
        /// 车位组编号
        /// </summary>
        [DataMemberAttribute]
        public string GroupNo { get; set; }

        /// <summary>
        /// 探头编号
        /// </summary>
        [DataMemberAttribute]
        public string ProbeNo { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMemberAttribute]
        public string LicensePlate { get; set; }

        /// <summary>
        /// 车位所属区域ID
        /// </summary>
        [DataMemberAttribute]
        public int AreaID { get; set; }

        /// <summary>
        /// 所属区域名称
        /// </summary>
        [DataMemberAttribute]
        public string AreaName { get; set; }

        /// <summary>
        /// 是否收费
        /// </summary>
        [DataMemberAttribute]
        public string IsCharged { get; set; }

        /// <summary>
        /// 是否共享
        /// </summary>
        [DataMemberAttribute]
        public string IsBookShared { get; set; }

        /// <summary>
        /// auto id
        /// </summary>
        [DataMemberAttribute]
        public int AutoID { get; set; }

        /// <summary>
        /// 车位探头类型
        /// 1：微波探头(MD320)
        /// 2：地磁探头(MD408)
        /// 3：第三方探头(相机) (MD510)
        /// </summary>
        [DataMemberAttribute]
        public int DetectionDevType { get; set; }

        /// <summary>
        /// 泊位状态
        /// 0正常泊位，1预留泊位，2留白
        /// </summary>
        [DataMemberAttribute]
        public int ParkLotType { get; set; }
    }

    /// <summary>
    /// 车位组信息
    /// </summary>
    [DataContractAttribute]
    public class ParkLotGroupInfoModel : ParkLotModel
    {
        /// <summary>
        /// Builds a group model from a JSON object that must have all of the keys areaNo, areaName,
        /// groupNo, groupName, mapNo and mapName. A missing key makes the indexer return null, and
        /// calling ToString on that null throws NullReferenceException. Only x and y are optional.
        /// Every other inherited field keeps its default, including GroupNo, SeqNo, size and angle.
        /// </summary>
        public static ParkLotGroupInfoModel From(JToken token)
        {
            var bsmodel = new ParkLotGroupInfoModel();
            // For a string value, ToString gives the raw text without quotes, and a number value
            // gives its decimal text.
            bsmodel.AreaNo = token["areaNo"].ToString();
            bsmodel.AreaName = token["areaName"].ToString();
            // The group's number and name go into ParkLotNo and ParkLotName, not GroupNo, so code
            // reading a group model finds the group's identity in the space fields.
            bsmodel.ParkLotNo = token["groupNo"].ToString();
            bsmodel.ParkLotName = token["groupName"].ToString();
            bsmodel.MapNo = token["mapNo"].ToString();
            bsmodel.MapName = token["mapName"].ToString();
            // A missing x key, or one whose value prints as an empty string (as a JSON null does),
            // leaves ParkLotX at 0. Otherwise the text must be a whole number: "12" gives 12,
            // while "12.5" or "abc" makes int.Parse throw FormatException.
            if (token["x"] != null && token["x"].ToString() != "")
            {
                bsmodel.ParkLotX = int.Parse(token["x"].ToString());
            }
            // Same rule as for x: an absent or empty value leaves ParkLotY at 0, and any other
            // text must parse as an integer.
            if (token["y"] != null && token["y"].ToString() != "")
            {
                bsmodel.ParkLotY = int.Parse(token["y"].ToString());
            }
            return bsmodel;
        }
    }
}
