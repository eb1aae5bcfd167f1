using System;

namespace tordenia.os.Custom.Talrato
{
    /// <summary>
    /// Times here are strings, so the caller chooses the date format.
    /// </summary>
    public class UserInOutModel
    {
        /// <summary>
        /// 进入时间
        /// </summary>
        public string detectTime { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string cardId { get; set; }
        /// <summary>
        /// 图片编码
        /// </summary>
        public string pics { get; set; }
        /// <summary>
        /// 停车场编码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 进出标识 标记进场还是出场，进场值为：1in，出场值为2out。
        /// </summary>
        public string inOrOut { get; set; }
        /// <summary>
        /// 开门方式
        /// </summary>
        public string openWay { get; set; }
    }

    /// <summary>
    /// Unlike the person record, detectTime is a DateTime and its text form depends on the
    /// serializer used.
    /// </summary>
    public class CarInOutModel
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        public string carNum { get; set; }
        /// <summary>
        /// 停车场编码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 进出时间
        /// </summary>
        public DateTime detectTime { get; set; }
        /// <summary>
        /// 图片编码
        /// </summary>
        public string pics { get; set; }
        /// <summary>
        /// 是否白名单，不是白名单值为0，是白名单值为1
        /// </summary>
        public int isWhite { get; set; }
        /// <summary>
        /// 进出标识 标记进场还是出场，进场值为：1in，出场值为2out。
        /// </summary>
        public string inOrOut { get; set; }
        /// <summary>
        /// 刷卡标识，刷卡为1，推送为0
        /// </summary>
        public int isChecked { get; set; }

        /// <summary>
        /// 车辆类型 0为大型汽车、1为小型汽车、2使用领事馆车牌、3为境外汽车,4武警,5军用,6为使馆摩托车、7为教练、8为试验、9为临时
        /// </summary>
        public string car_type_str { get; set; }
    }
}
