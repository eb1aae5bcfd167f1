/*
 * Carries the reply to the WeChat parking entry/exit channel request, mapped through DataContract
 * attributes. Property names are lower case with underscores and DataMember sets no Name, so each
 * member name is the key used on the wire. Every value is a plain field behind a get/set property.
 * Nothing is validated, so plate_color, start_time and state are kept exactly as received.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// 微信进出场通道请求的 Response 参数
    /// 文档： https://developers.weixin.qq.com/miniprogram/dev/wxbiztools/parking/enter-exit-api.html
    /// </summary>
    [Serializable]
    [DataContract]
    public class ParkInResponse
    {
        private string _id;
        private string _out_parking_no;
        private string _plate_number;
        private string _plate_color;
        private string _start_time;
        private string _parking_name;
        /// <summary>
        /// Not nullable: when free_duration is absent it stays 0, which looks the same as zero free
        /// minutes left.
        /// </summary>
        private int _free_duration;
        private string _state;
        private string _block_reason;

        /// <summary>
        /// 停车记录ID
        /// </summary>
        [DataMember(IsRequired = true)]
        public string id
        {
            // With IsRequired = true, DataContract deserialization throws when this key is missing
            // rather than leaving it null. The same holds for every other member marked this way.
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 唯一停车记录号
        /// </summary>
        [DataMember(IsRequired = true)]
        public string out_parking_no
        {
            get { return _out_parking_no; }
            set { _out_parking_no = value; }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(IsRequired = true)]
        public string plate_number
        {
            get { return _plate_number; }
            set { _plate_number = value; }
        }

        /// <summary>
        /// 车牌颜色
        /// 允许参数内容：蓝，黄，黑，白，绿，未知
        /// </summary>
        [DataMember(IsRequired = true)]
        public string plate_color
        {
            get { return _plate_color; }
            set { _plate_color = value; }
        }

        /// <summary>
        /// 进场时间
        /// 遵循ISO 8601格式（“YYYY-MM-DD HH:MM:SS”）
        /// </summary>
        [DataMember(IsRequired = true)]
        public string start_time
        {
            // Kept as text; callers must parse it themselves before doing any time arithmetic.
            get { return _start_time; }
            set { _start_time = value; }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(IsRequired = true)]
        public string parking_name
        {
            get { return _parking_name; }
            set { _parking_name = value; }
        }

        /// <summary>
        /// 停车免费剩余时间
        /// 以分钟为单位
        /// </summary>
        [DataMember(IsRequired = false)]
        public int free_duration
        {
            get { return _free_duration; }
            set { _free_duration = value; }
        }

        /// <summary>
        /// 停车记录状态
        /// INSIDE: 进场且未出场
        /// BLOCKUSER：允许用户免密通行
        /// FREE：可免密通行
        /// </summary>
        [DataMember(IsRequired = true)]
        public string state
        {
            // Compared as a plain string, since there is no enum for the INSIDE, BLOCKUSER and
            // FREE values.
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// 通行原因
        /// state = BLOCKUSER / FREE 时返回
        /// 描述状态变化原因
        /// </summary>
        [DataMember(IsRequired = false)]
        public string block_reason
        {
            // Optional, so it stays null when the key is absent, as with state INSIDE according to
            // the summary.
            get { return _block_reason; }
            set { _block_reason = value; }
        }
    }
}
