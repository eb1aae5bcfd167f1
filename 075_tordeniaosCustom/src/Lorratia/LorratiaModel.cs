using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;
using Newtonsoft.Json;

/*                   ★★★★★高新区服务平台接口★★★★★                      */
/*                       商业街数据接口                          */
namespace tordenia.os.Custom.Lorratia
{
#if REPEATED_COPY // the heartbeat request (park code and client time filled when built) stands in LorratiaHeartBeatRequest.cs
    //科技园附属商业街心跳实体
    [DataContract]
    public class LorratiaHeartBeatRequest : ResultData
    {
        /// <summary>
        /// 唯一标识符
        /// </summary>
        [DataMember(Name = "park_code")]
        public string ParkCode { get; set; }
        /// <summary>
        /// 发送车场时间
        /// </summary>
        [DataMember(Name = "park_client_time")]
        public string ParkClientTime { get; set; }
    }
#endif

    //科技园附属商业街心跳结果实体
    [DataContract]
    public class LorratiaHeartBeatResponse : LorratiaServiceResult
    {
        /// <summary>
        /// 车场平台时间
        /// 格式：2000-01-01 08:00:00
        /// </summary>
        [DataMember(Name = "park_time")]
        public string ParkTime { get; set; }

        /// <summary>
        /// 是否需要重传当天数据(0-需要；60-不需要)
        /// </summary>
        [DataMember(Name = "needs_update_data")]
        public int NeedsUpdateData { get; set; }

        /// <summary>
        /// 初始化实例
        /// </summary>
        public LorratiaHeartBeatResponse()
            : this(LorratiaConfig.STATUS_FAILURE, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
        {
        }

        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="status">处理状态(0-失败，60成功，3禁止访问)</param>
        /// <param name="parkTime">车场本地时间</param>
        public LorratiaHeartBeatResponse(int status, string parkTime)
            : this(status, parkTime, 60)
        {
        }

        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="status">处理状态(0-失败，60成功，3禁止访问)</param>
        /// <param name="parkTime">车场本地时间</param>
        /// <param name="needsUpdateData">是否需要重传当天数据</param>
        public LorratiaHeartBeatResponse(int status, string parkTime, int needsUpdateData)
        {
            // Parameterless construction, which is what deserialization uses, also starts as
            // failure with needs_update_data 60. Values missing from the reply therefore read as
            // failure.
            this.Status = status;
            this.ParkTime = parkTime;
            this.NeedsUpdateData = needsUpdateData;
        }
    }

#if REPEATED_COPY // the request the communicator sends (park_code and the DES-signed records in sign) stands in LorratiaCarInAndOutRequest.cs
    //停车库 Parking warehouse
    //科技园附属商业街：进出场信息接口实体
    [DataContract]
    public class LorratiaCarInAndOutRequest : ResultData
    {
        /// <summary>
        /// 唯一标识符
        /// </summary>
        [DataMember(Name = "park_code")]
        public string ParkCode { get; set; }
        /// <summary>
        /// 停车场类型
        /// 0-小区停车库
        /// 1-路边停车场
        /// 2-室内停车场
        /// 3-路内停车场
        /// 4-道路停车场
        /// 9-其它
        /// </summary>
        [DataMember(Name = "park_type")]
        public string ParkType { get; set; }
        /// <summary>
        /// 进出场：I进场 O出场
        /// </summary>
        [DataMember(Name = "io_type")]
        public string IoType { get; set; }
        /// <summary>
        /// 进出车场ID(车场方数据库流水号)
        /// </summary>
        [DataMember(Name = "client_record_id")]
        public string ClientRecordId { get; set; }
        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "car_license")]
        public string CarLicence { get; set; }
        /// <summary>
        /// 车牌号码类型
        /// 1-蓝牌
        /// 2-黄牌
        /// 3-白牌
        /// 4-黑牌
        /// 5-绿牌
        /// 6-其它
        /// 9-未知
        /// </summary>
        [DataMember(Name = "car_license_type")]
        public int CarLicenceType { get; set; }
        /// <summary>
        /// 车辆车位类型
        /// 0-大型车辆
        /// 1-小型车辆
        /// 10-中型车辆
        /// 11-巨型车辆
        /// 12-微型车辆
        /// 20-卡车
        /// 21-客车
        /// 22-轿车
        /// 23-货车
        /// 24-厢式货车
        /// 26-罐式货车
        /// 30-面包车
        /// 40-商务车
        /// 50-依维柯
        /// 51-皮卡
        /// 60-摩托车
        /// 100-其它
        /// </summary>
        [DataMember(Name = "car_type")]
        public int CarType { get; set; }
        /// <summary>
        /// 进出场时间(停车场本地时间)
        /// </summary>
        [DataMember(Name = "entry_client_time")]
        public string EntryClientTime { get; set; }
        /// <summary>
        /// 出入口号(车场自定义，备注，非公共自定义编码)
        /// </summary>
        [DataMember(Name = "lane_number")]
        public string LaneNumber { get; set; }
        /// <summary>
        /// 停车费（出场记录）
        /// </summary>
        [DataMember(Name = "fee_recover")]
        public string FeeRecover { get; set; }
        /// <summary>
        /// 线下支付的费用
        /// </summary>
        [DataMember(Name = "fee_pay_offline")]
        public string FeePayOffline { get; set; }
        /// <summary>
        /// 线上支付的费用
        /// </summary>
        [DataMember(Name = "fee_pay_online")]
        public string FeePayOnline { get; set; }
        /// <summary>
        /// 实际支付方式
        /// 0-线下支付
        /// 1-线上支付
        /// </summary>
        [DataMember(Name = "actual_pay_type")]
        public string ActualPayType { get; set; }
        /// <summary>
        /// 停车时长
        /// </summary>
        [DataMember(Name = "park_time_long")]
        public string ParkTimeLong { get; set; }
        /// <summary>
        /// 剩余车位数
        /// </summary>
        [DataMember(Name = "parking_space_left")]
        public string ParkingSpaceLeft { get; set; }
        /// <summary>
        /// 车头照片名称
        /// 文件名称标准: {park_code}_{car_license}_{entry_time}_{client_record_id}_{io_name}.jpg
        /// </summary>
        [DataMember(Name = "entry_picture")]
        public string EntryPicture { get; set; }
        /// <summary>
        /// 接口加密字段(请将请求全部已知参数值(按接口定义顺序)连接后,再和自己提供的token串连接后进行md5加密生成token).
        /// 意义:确保数据不被篡改,保证数据安全.
        /// 推荐加密方法:参数值全部按顺序连接在一起＋token再加密
        /// </summary>
        [DataMember(Name = "token")]
        public string Token { get; set; }
        /// <summary>
        /// 返回优惠信息(备注实例    "减5块钱，抵扣100积分")
        /// </summary>
        [DataMember(Name = "need_returns_info")]
        public string NeedReturnnsInfo { get; set; }
    }
#endif

    //停车库 Parking warehouse 
    //科技园附属商业街：进出场信息接口结果实体
    [DataContract]
    public class LorratiaCarInAndOutResponse : LorratiaServiceResult
    {
        /// <summary>
        /// 初始化实例
        /// </summary>
        public LorratiaCarInAndOutResponse()
            : this(LorratiaConfig.STATUS_FAILURE, "")
        {
        }

        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="status">处理状态(0-失败，1成功，3禁止访问)</param>
        /// <param name="msg">信息</param>
        public LorratiaCarInAndOutResponse(int status, string msg)
        {
            // The empty constructor sets status to failure and msg to "". A reply missing "status"
            // therefore reads as failure.
            base.Status = status;
            base.Msg = msg;
        }
    }
#if REPEATED_COPY // LorratiaCarInAndOutModel stands (as the class the business fills) in LorratiaCarInAndOutModel.cs
    /// <summary>
    /// 停车库 Parking warehouse 
    /// 科技园附属商业街：进出场信息接口实体封装
    /// </summary>
    public struct LorratiaCarInAndOutModel
    {

        /// <summary>
        /// 唯一标识符
        /// </summary>
        public string ParkCode { get; set; }
        /// <summary>
        /// 停车场类型
        /// </summary>
        public string ParkType { get; set; }
        /// <summary>
        /// I进场 O出场
        /// </summary>
        public string IoType { get; set; }
        /// <summary>
        /// 进出车场ID(车场方数据库流水号)
        /// </summary>
        public string ClientRecordId { get; set; }
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string CarLicence { get; set; }
        /// <summary>
        /// 车牌号码类型
        /// </summary>
        public int CarLicenceType { get; set; }
        /// <summary>
        /// 车辆车位类型
        /// </summary>
        public int CarType { get; set; }
        /// <summary>
        /// 进出场时间(停车场本地时间)
        /// </summary>
        public string EntryClientTime { get; set; }
        /// <summary>
        /// 出入口号
        /// </summary>
        public string LaneNumber { get; set; }
        /// <summary>
        /// 停车费（出场记录）
        /// </summary>
        public string FeeRecover { get; set; }
        /// <summary>
        /// 线下支付的费用
        /// </summary>
        public string FeePayOffline { get; set; }
        /// <summary>
        /// 线上支付的费用
        /// </summary>
        public string FeePayOnline { get; set; }
        /// <summary>
        /// 实际支付方式 0-线下支付 1-线上支付
        /// </summary>
        public string ActualPayType { get; set; }
        /// <summary>
        /// 停车时长
        /// </summary>
        public string ParkTimeLong { get; set; }
        /// <summary>
        /// 剩余车位数
        /// </summary>
        public string ParkingSpaceLeft { get; set; }
        /// <summary>
        /// 车头照片名称
        /// </summary>
        public string EntryPicture { get; set; }
        /// <summary>
        /// 接口加密字段
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 返回优惠信息(备注实例    "减5块钱，抵扣100积分")
        /// </summary>
        public string NeedReturnnsInfo { get; set; }
    }
#endif

    /// <summary>
    /// 商业街服务接口
    /// </summary>
    public interface LorratiaService
    {
        /// <summary>
        /// 上报心跳
        /// </summary>
        /// <param name="request">上报心跳请求数据</param>
        /// <returns>上报心跳接口结果</returns>
        LorratiaHeartBeatResponse UpLoadHeatBeat(LorratiaHeartBeatRequest request);

        /// <summary>
        /// 上报车辆进出场信息
        /// </summary>
        /// <param name="request">上报车辆进出场信息请求数据</param>
        /// <returns>上报车辆进出场信息接口结果</returns>
        LorratiaCarInAndOutResponse UpLoadCarInAndOut(LorratiaCarInAndOutRequest request);

        /// <summary>
        /// 获取数据（进出场图片）
        /// </summary>
        List<LorratiaCarInAndOutModel> GetCarInAndOutData();
   }
}
