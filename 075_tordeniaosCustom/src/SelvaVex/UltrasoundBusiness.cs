/*
 * Looks up the probe numbers of parking spaces in PLS_ParkLotInfo and maps each row to a
 * DeviceNoModel through ProcessResultSet. The same file holds the parking-state models and the
 * request and response shapes for the parking-state call.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace tordenia.os.Custom.SelvaVex
{
    public class UltrasoundBusiness : tordenia.os.Util.DaoBase, Util.DBResultSetProcessor, UltrasoundService
    {

        /// <summary>
        /// DBAccessor calls this once per row because the business object passes itself as the row
        /// processor. ProbeNo becomes DeviceNo. An empty AutoId makes Convert.ToInt64 throw a
        /// FormatException.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            return new DeviceNoModel
            {
                AutoId = Convert.ToInt64(row["AutoId"].ToString()),
                DeviceNo = row["ProbeNo"].ToString(),
            };
        }

        public List<DeviceNoModel> GetParkingUltrasoundList(List<string> parkingNos)
        {
            // Null or empty input returns null, not an empty list.
            if (parkingNos == null || parkingNos.Count == 0) return null;
            // Each number is wrapped in single quotes, with any inner quote doubled. For example,
            // ["A1", "B'2"] becomes 'A1','B''2'. A null entry becomes ''.
            var parkingNoInfo = string.Join(",", parkingNos.Select(p => string.Format("'{0}'", p == null ? p : p.Replace("'", "''"))));
            var sql = string.Format(@"select * from PLS_ParkLotInfo 
where ParkLotNo in({0}) and ProbeNo is not null and ProbeNo <> ''", parkingNoInfo);
            return DBAccessor.Query<DeviceNoModel>(sql, this, 0);
        }
    }

    /// <summary>
    /// 车位号
    /// </summary>
    public class DeviceNoModel
    {
        /// <summary>
        /// IiD
        /// </summary>
        public long AutoId { set; get; }
        /// <summary>
        /// Holds the ProbeNo column read in ProcessResultSet.
        /// </summary>
        public string DeviceNo { set; get; }
    }
    /// <summary>
    /// 视频号
    /// </summary>
    public class ParkingVideoModel : DeviceNoModel
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string ParkingNo { set; get; }
        /// <summary>
        /// 车位号
        /// </summary>
        public string ParkingName { set; get; }
        /// <summary>
        /// 区域
        /// </summary>
        public string AreaName { set; get; }
    }

    /// <summary>
    /// Parking states are 1 for free, 2 for occupied and 3 for disabled.
    /// </summary>
    public class ParkingStateModel
    {
        /// <summary>
        /// 车位状态（1-空闲、2-占用、3-禁用）
        /// </summary>
        public int ParkingState { set; get; }
        public string ParkingNo { get; set; }
    }

    public class ParkingAreaModel : ParkingStateModel
    {
        /// <summary>
        /// 泊位点ID  默认0
        /// </summary>
        public int AreaId { set; get; }
        /// <summary>
        /// 车牌号
        /// </summary>
        public string PlateNo { set; get; }
        /// <summary>
        /// 车位状态变化时间（车辆停入或者提出或者状态变更）
        /// </summary>
        public string ParkingChangeDate { set; get; }
        /// <summary>
        /// 车辆到达泊位时间
        /// </summary>
        public string ParkingInDate { set; get; }
        /// <summary>
        /// 升级失效时间
        /// </summary>
        public string ParkingOutDate { set; get; }
    }

    /// <summary>
    /// Adds the change-record key, the free space count and the send flag on top of the area
    /// fields. SendStatus 0 means not sent and 1 means sent.
    /// </summary>
    public class ParkingStateExModel : ParkingAreaModel
    {
        /// <summary>
        /// 状态变化主键ID
        /// </summary>
        public long AutoId { set; get; }

        /// <summary>
        /// 空车位数量
        /// </summary>
        public int FreeBerthNum { get; set; }
        /// <summary>
        /// 发送状态 0-未发送;1-已发送;
        /// </summary>
        public int SendStatus { set; get; }
    }

    public class ParkingReq
    {
        public string id { set; get; }//*必填唯一ID*
        public string method { set; get; }//*必填接口号*
        public string version { set; get; }//*接口版本*
    }
    public class ParkingStateReq
    {
        public string id { set; get; }//*必填唯一ID*
        public string method { set; get; }//*必填接口号*
        public string version { set; get; }//*接口版本*
        /// <summary>
        /// The @ prefix lets the reserved word params serve as the property name.
        /// </summary>
        public StateParamReq @params { set; get; }
    }
    public class StateParamReq
    {
        /// <summary>
        /// 属性传递
        /// </summary>
        public string ParkingNo { set; get; }
    }
    public class ParkingStateResp
    {
        public string id { set; get; }//*必填唯一ID*
        /// <summary>
        /// -1001接口签名验证失败；-1002通用错误，错误消息放在message里；0调用成功含无数据，查看result属性；
        /// </summary>
        public int code { set; get; }

        /// <summary>
        /// Carries only the state code and does not echo the parking number.
        /// </summary>
        public StateParamResp data { set; get; }
    }
    public class StateParamResp
    {
        /// <summary>
        /// 车位状态（1-空闲、2-占用、3-禁用）
        /// </summary>
        public int ParkingState { set; get; }
    }
}
