using System;
using System.Runtime.Serialization;

namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// Every member is required except blocked_state_description, so with DataContractSerializer a
    /// payload missing any other field fails to deserialize. free_duration is in seconds, so 900
    /// means 15 free minutes.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ParkInNotifyModel
    {
        /// <summary>
        /// sp_mchid
        /// </summary>
        [DataMember(IsRequired = true)]
        public string sp_mchid { get; set; }

        /// <summary>
        /// 无感停车场ID
        /// </summary>
        [DataMember(IsRequired = true)]
        public string parking_id { get; set; }

        /// <summary>
        /// 无感停车进场唯一订单号 需要与无感停车入场订单上报时的out_parking_no保持一致
        /// </summary>
        [DataMember(IsRequired = true)]
        public string out_parking_no { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(IsRequired = true)]
        public string plate_number { get; set; }

        /// <summary>
        /// 车牌颜色
        /// 0 ：无车牌
        /// 1：蓝牌
        /// 2：黄牌
        /// 3：白牌
        /// 4：黑牌
        /// 5：绿牌
        /// 6：渐变绿色
        /// 7：黄绿双拼色
        /// 99：其他
        /// </summary>
        [DataMember(IsRequired = true)]
        public string plate_color { get; set; }

        /// <summary>
        /// 进场时间
        /// 格式参照 【rfc3339日期标准】 例如：2020-02-21T11:39:26+08:00
        /// </summary>
        [DataMember(IsRequired = true)]
        public string start_time { get; set; }
        /// <summary>
        /// 无感停车场名称
        /// </summary>
        [DataMember(IsRequired = true)]
        public string parking_name { get; set; }

        /// <summary>
        /// 免费停车时长(单位: 秒)
        /// </summary>
        [DataMember(IsRequired = true)]
        public int free_duration { get; set; }

        /// <summary>
        /// 州禁止停车状态:
        /// NORMAL：允许无感停车
        /// LIMIT_PARKING：州管应用限制停车
        /// OPERATION：运维人员干预(比如系统故障或其他特定场景)
        /// </summary>
        [DataMember(IsRequired = true)]
        public string parking_state { get; set; }

        /// <summary>
        /// 禁止停车原因描述
        /// 如果 parking_state 字段若为非Normal状态时提交
        /// </summary>
        [DataMember(IsRequired = false)]
        public string blocked_state_description { get; set; }
        /// <summary>
        /// Parking_state修改时间 rfc3339日期标准 
        /// 例如：2020-02-21T11:39:26+08:00
        /// </summary>
        [DataMember(IsRequired = true)]
        public string state_update_time { get; set; }
    }
}
