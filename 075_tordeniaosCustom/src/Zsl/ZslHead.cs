/*
 * Defines three Zsl message parts. A header identifies the park and carries the upload time and
 * interface version. A data record describes one vehicle at a lane, and a reply holds a status
 * code and message. They are plain classes without serialization attributes or validation.
 */
using System;

namespace tordenia.os.Custom.Zsl
{
    public class ZslHead
    {
        /// <summary>
        /// 请求停车场ID，代表停车场唯一标识
        /// </summary>
        private string _ParkId;
        public string ParkId { get => _ParkId; set => _ParkId = value; }
        /// <summary>
        /// 请求停车场名称
        /// </summary>
        private string _ParkName;
        public string ParkName { get => _ParkName; set => _ParkName = value; }
        /// <summary>
        /// 请求时间，格式如：2017-03-02 18:34:18
        /// </summary>
        private string _UploadTime;
        /// <summary>
        /// The time is kept as text rather than DateTime, so the sender must format it; nothing
        /// here enforces the pattern.
        /// </summary>
        public string UploadTime { get => _UploadTime; set => _UploadTime = value; }
        /// <summary>
        /// 请求类别版本控制，用于处理多版本情况，也避免已发送报文在不能更新升级设备的情况下报文的统一处理， 以最新发布接口为准
        /// </summary>
        private string _Version;
        public string Version { get => _Version; set => _Version = value; }
    }

    public class ZslData
    {
        /// <summary>
        /// 订单号，唯一标记
        /// </summary>
        private string _Seqno;
        public string Seqno { get => _Seqno; set => _Seqno = value; }
        /// <summary>
        /// 车牌号
        /// </summary>
        private string _PlateNumber;
        public string PlateNumber { get => _PlateNumber; set => _PlateNumber = value; }
        /// <summary>
        /// 车道Id
        /// </summary>
        private string _LaneId;
        public string LaneId { get => _LaneId; set => _LaneId = value; }
        /// <summary>
        /// 道口名称
        /// </summary>
        private string _LaneName;
        public string LaneName { get => _LaneName; set => _LaneName = value; }
        /// <summary>
        /// 出入场方向，0 入口，1出口
        /// </summary>
        private string _Direction;
        /// <summary>
        /// Direction is a string ("0" or "1"), while State, with the same 0/1 entry/exit meaning,
        /// is an int. Comparisons must use the matching type for each.
        /// </summary>
        public string Direction { get => _Direction; set => _Direction = value; }
        /// <summary>
        /// 授权类型 0：开闸 1：禁止开闸 2：正常通行
        /// </summary>
        private int _AuthType;
        /// <summary>
        /// If left unset this is 0, which the summary lists as open gate.
        /// </summary>
        public int AuthType { get => _AuthType; set => _AuthType = value; }
        /// <summary>
        /// 抓拍图片url（入场抓拍图片和出场抓拍图片）
        /// </summary>
        private string _ImageUrl;
        public string ImageUrl { get => _ImageUrl; set => _ImageUrl = value; }
        /// <summary>
        /// 车牌类型 0：小车、1：大车、2：个性车牌 3:临牌 
        /// </summary>
        private string _PlateType;
        /// <summary>
        /// Plate type and colour are strings that hold numeric codes, so they compare as text
        /// rather than as numbers.
        /// </summary>
        public string PlateType { get => _PlateType; set => _PlateType = value; }
        /// <summary>
        /// 车牌颜色 如下几种编码 1：蓝色，2：黄色，3：黑色，4：白色 5：绿色 
        /// </summary>
        private string _VehicleColor;
        public string VehicleColor { get => _VehicleColor; set => _VehicleColor = value; }
        /// <summary>
        /// 请求类型:0 入场请求，1出场请求
        /// </summary>
        private int _State;
        public int State { get => _State; set => _State = value; }
    }
    public class ZslRespone
    {
        /// <summary>
        /// There is no parameterless constructor, so every instance is created with both a code and
        /// a message supplied.
        /// </summary>
        public ZslRespone(string code, string message)
        {
            this.Code = code;
            this.Message = message;
        }

        /// <summary>
        /// 状态码
        /// </summary>
        private string _Code;
        public string Code { get => _Code; set => _Code = value; }
        /// <summary>
        /// 异常返回信息
        /// </summary>
        private string _Message;
        public string Message { get => _Message; set => _Message = value; }
    }
}
