/*
 * Holds one access-device event: an identifier, a time, a door status, an optional snapshot
 * picture and an event-type code. Every member except EventTypeDesc is a plain get/set property
 * over a private field, with no validation. EventTypeDesc derives its display text from EventType.
 */
using System;
namespace MELTERIA.BLL.SDK
{
    /// <summary>
    /// 事件数据类
    /// </summary>
    public class FaceAlarmRequest
    {
        private string serialNo;
        /// <summary>
        /// 人脸识别产生的数据UID
        /// </summary>
        public string SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }
        /// <summary>
        /// The stored value is a DateTime, which carries no format of its own; the yyyy-MM-dd
        /// HH:mm:ss form in the summary concerns its text representation only.
        /// </summary>
        private DateTime createTime;
        /// <summary>
        /// 事件产生时间yyyy-MM-dd HH:mm:ss格式
        ///  例如2017-06-26 16:35:20 
        /// </summary>
        public DateTime CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }
        /// <summary>
        /// Nothing in this class restricts Status to the two documented values.
        /// </summary>
        private int status;
        /// <summary>
        /// 门的状态：1为关门，2为开门
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        private bool hasPic;
        /// <summary>
        /// 是否包含图片
        /// </summary>
        public bool HasPic
        {
            get { return hasPic; }
            set { hasPic = value; }
        }
        /// <summary>
        /// This class does not enforce the pairing of SanpPic with HasPic described below; both
        /// properties are set independently.
        /// </summary>
        private string sanpPic;
        /// <summary>
        /// 如果是识别事件，则此字段为抓拍照片base64字符串；否则，此字段为空
        /// 当hasPic为true，则为base64 当hasPic为false时为空
        /// </summary>
        public string SanpPic
        {
            get { return sanpPic; }
            set { sanpPic = value; }
        }
        private int eventType;
        /// <summary>
        /// 事件类型
        /// </summary>
        public int EventType
        {
            get { return eventType; }
            set { eventType = value; }
        }
        /// <summary>
        /// 事件类型描述
        /// </summary>
        public string EventTypeDesc
        {
            // Computed on each read from the current EventType, with no backing field. Codes 1 to
            // 11 each map to one fixed description, e.g. 5 returns the text of case 5. Any other
            // value, including the default 0, keeps the initial unknown text.
            get
            {
                string desc = "未知";
                switch (EventType)
                {
                    case 1:
                        desc = "火警警报";
                        break;
                    case 2:
                        desc = "门磁状态";
                        break;
                    case 3:
                        desc = "门磁开门超时告警（超时未关门）";
                        break;
                    case 4:
                        desc = "防拆警报";
                        break;
                    case 5:
                        desc = "识别事件";
                        break;
                    case 6:
                        desc = "强制开门告警";
                        break;
                    case 7:
                        desc = "密码爆破";
                        break;
                    case 8:
                        desc = "胁迫报警";
                        break;
                    case 9:
                        desc = "活体攻击告警";
                        break;
                    case 10:
                        desc = "开门按钮";
                        break;
                    case 11:
                        desc = "开门门铃";
                        break;

                }
                return desc;
            }
        }
    }
}
