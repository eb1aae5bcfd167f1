using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 杭州采石云数据大脑 - 上传当天对账记录
    /// </summary>
    [DataContract]
    public class ZenrerioUploadCheckRecord : ZenrerioRequest
    {
        /// 车场编码 字段类型 字段长度 是否必填 字段描述
        /// parkingCode(车场编码) String 64 必填 机器编码/车牌编码
        /// checkDate(对账日期) String 10 必填 格式：yyyy-MM-dd
        /// arriveNum(入场数量) int 属于int类型 必填 可以为0
        /// leaveNum(出场数量) int 属于int类型 必填 可以为0
        /// payTotal(实收金额) int 属于int类型 必填 可以为0（以"分"为单位）
        /// uploadTime(系统上传时间) String 25 必填 时间上传格式：yyyy-MM-dd HH:mm:ss
        /// photoNum(抓拍照片数量) int 属于int类型 字段必填 可以为0
        /// payNum(缴费笔数) >= 0  cint 属于int类型 必填 可以为0

        [DataMember(Name = "data")]
        public UploadCheckRecordModel Data;
    }

    [DataContract]
    public class UploadCheckRecordModel
    {
        /// <summary>
        /// 车场编码
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public string ParkingCode { get; set; }


        /// <summary>
        /// 对账日期
        /// </summary>
        [DataMember(Name = "checkDate")]
        public string CheckDate { get; set; }

        /// <summary>
        /// 入场数量
        /// </summary>
        [DataMember(Name = "arriveNum")]
        public int AarriveNum { get; set; }
        /// <summary>
        /// 出场数量
        /// </summary>
        [DataMember(Name = "leaveNum")]
        public int LeaveNum { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        [DataMember(Name = "payTotal")]
        public int PayTotal { get; set; }

        /// <summary>
        /// 系统上传时间
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public string UploadTime { get; set; }

        /// <summary>
        /// 抓拍照片数量
        /// </summary>
        [DataMember(Name = "photoNum")]
        public int PhotoNum { get; set; }

        /// <summary>
        /// 缴费笔数
        /// </summary>
        [DataMember(Name = "payNum")]
        public int PayNum { get; set; }

        /// <summary>
        /// Returns null for a null model; callers must check before setting Data.
        /// </summary>
        public static UploadCheckRecordModel From(tordenia.os.Pub.Sync.HstParkLeave.HstParkTotalModel model)
        {
            if (model == null)
            {
                return null;
            }

            // ParkingCode comes from the "system.parkID" setting, not from the model.
            return new UploadCheckRecordModel()
            {
                ParkingCode = tordenia.os.Util.Config.Get("system.parkID"),
                CheckDate = model.CheckDate,
                AarriveNum = model.ArriveNum,
                LeaveNum = model.LeaveNum,
                PayTotal = model.PayTotal,
                UploadTime = tordenia.os.Util.DateUtil.Format(System.DateTime.Now),
                PhotoNum = model.ArriveNum + model.LeaveNum,
                PayNum = model.PayNum
            };
        }
    }
}
