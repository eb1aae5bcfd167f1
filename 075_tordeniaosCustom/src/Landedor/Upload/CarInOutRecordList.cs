/*
 * Holds one vehicle entry or exit record for CarInOutRecordUpload.list. Codes such as kinds,
 * carType, recordType, the two colours and carMaker are ints, and nothing checks them here. An
 * unassigned int is sent as 0. The picture fields are plain strings, and nothing here fetches or
 * checks them.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    [DataContract]
    public class CarInOutRecordList
    {
        /// <summary>
        /// An int, despite the "variety name" comment on its property, so whatever it encodes is
        /// sent as a number.
        /// </summary>
        int _kinds;
        string _carNo;
        int _carType;
        /// <summary>
        /// Valid values are 1 to 9 per the property comment. The default of 0 is outside that
        /// range, so every record needs this set explicitly.
        /// </summary>
        int _recordType;
        /// <summary>
        /// Stored as a long. For example, the second 1,000,000,000 after the Unix epoch is sent as
        /// 1000000000, not a formatted date.
        /// </summary>
        long _time;
        string _laneId;
        /// <summary>
        /// A numeric code with no mapping given here. The same holds for the car colour and maker
        /// fields below.
        /// </summary>
        int _carNoColor;
        int _carColor;
        int _carMaker;
        /// <summary>
        /// Unlike carMaker, this is free text, so model names pass through exactly as the caller
        /// supplies them.
        /// </summary>
        string _carMakerType;
        /// <summary>
        /// The three picture fields are independent strings. Any of them may stay null when no
        /// image is available.
        /// </summary>
        string _picUrl;
        string _carNoPicUrl;
        string _driverPicUrl;

        /// <summary>
        /// 品种名称
        /// </summary>
        [DataMember(Name = "kinds")]
        public int kinds
        {
            get { return _kinds; }
            set { _kinds = value; }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "carNo")]
        public string carNo
        {
            get { return _carNo; }
            set { _carNo = value; }
        }

        /// <summary>
        /// 车辆类型
        /// </summary>
        [DataMember(Name = "carType")]
        public int carType
        {
            get { return _carType; }
            set { _carType = value; }
        }

        /// <summary>
        /// 1:临时卡入场 2:临时卡出场 3:预約进入 4:预約离场 5:内场预約 6:车牌识别入场 7:车牌识别出场 8:扫描二维码进入 9:扫描二维码出
        /// </summary>
        [DataMember(Name = "recordType")]
        public int recordType
        {
            get { return _recordType; }
            set { _recordType = value; }
        }

        /// <summary>
        /// 时间戳(精确到秒)
        /// </summary>
        [DataMember(Name = "time")]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// 通道ID
        /// </summary>
        [DataMember(Name = "laneId")]
        public string laneId
        {
            get { return _laneId; }
            set { _laneId = value; }
        }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember(Name = "carNoColor")]
        public int carNoColor
        {
            get { return _carNoColor; }
            set { _carNoColor = value; }
        }

        /// <summary>
        /// 车身颜色
        /// </summary>
        [DataMember(Name = "carColor")]
        public int carColor
        {
            get { return _carColor; }
            set { _carColor = value; }
        }

        /// <summary>
        /// 制造商
        /// </summary>
        [DataMember(Name = "carMaker")]
        public int carMaker
        {
            get { return _carMaker; }
            set { _carMaker = value; }
        }

        /// <summary>
        /// 品牌型号
        /// </summary>
        [DataMember(Name = "carMakerType")]
        public string carMakerType
        {
            get { return _carMakerType; }
            set { _carMakerType = value; }
        }

        /// <summary>
        /// 车辆图片
        /// </summary>
        [DataMember(Name = "picUrl")]
        public string picUrl
        {
            get { return _picUrl; }
            set { _picUrl = value; }
        }

        /// <summary>
        /// 车牌图片
        /// </summary>
        [DataMember(Name = "carNoPicUrl")]
        public string carNoPicUrl
        {
            get { return _carNoPicUrl; }
            set { _carNoPicUrl = value; }
        }

        /// <summary>
        /// 司机图片
        /// </summary>
        [DataMember(Name = "driverPicUrl")]
        public string driverPicUrl
        {
            get { return _driverPicUrl; }
            set { _driverPicUrl = value; }
        }
    }
}
