/*
 * Maps one event record of a JSON-style response list onto properties. Each DataMember binds a
 * camelCase wire name, and EmitDefaultValue false leaves out null strings and zero ints when the
 * object is written. Most members are strings, so times, codes and picture links pass through as
 * text without parsing. Only IllegalType, SpeedType and Speed are ints, and they lose zero values
 * on output.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;
using log4net;
namespace ALROREN.Pub.LanzSms {
    [DataContract]
    public class HikvisionEventsResDataList {
        /// <summary>
        /// Every backing field starts at its default: strings start as null and ints as 0. With
        /// EmitDefaultValue false, a member that is never set is left out of the output entirely.
        /// </summary>
        string _crossTime;
        string _eventId;
        string _plateNo;
        int _illegalType;
        int _speedType;
        string _monitoringId;
        string _monitoringName;
        string _platePicUri;
        string _carPicUri;
        string _aswSyscode;
        string _reason;
        string _uuid;
        string _pointIntervalName;
        int _speed;
        string _indexCode;
        string _personName;
        string _phoneNo;
        string _platePicUrl;
        string _carPicUrl;
        string _crossingIndexCode;
        string _vehicleType;
        string _vehicleColor;
        string _plateType;
        string _plateColor;
        string _vehicleLogo;
        string _vehicleSubLogo;
        string _vehicleModel;
        string _laneNo;
        string _direction;
        string _extendJson;
        string _alarmType;

        ///<summary>
        /// 卡口时间
        ///</summary>
        ///
        [DataMember(Name = "crossTime", EmitDefaultValue = false)]
        public string CrossTime {
            // CrossTime stays a string instead of a DateTime, so it keeps whatever text format the
            // source sends, and any parsing is up to the caller.
            get { return _crossTime;}
            set { _crossTime = value;}
        }

        ///<summary>
        /// 分局事件ID
        ///</summary>
        ///
        [DataMember(Name = "eventId", EmitDefaultValue = false)]
        public string EventId {
            get { return _eventId;}
            set { _eventId = value;}
        }

        ///<summary>
        /// 车牌
        ///</summary>
        ///
        [DataMember(Name = "plateNo", EmitDefaultValue = false)]
        public string PlateNo {
            get { return _plateNo;}
            set { _plateNo = value;}
        }

        ///<summary>
        /// 违法类型
        ///</summary>
        ///
        [DataMember(Name = "illegalType", EmitDefaultValue = false)]
        public int IllegalType {
            // EmitDefaultValue false drops an IllegalType of 0 from the output, and an absent key
            // reads back as 0, so a real 0 and a missing value look the same.
            get { return _illegalType;}
            set { _illegalType = value;}
        }

        ///<summary>
        /// 是否超速
        ///</summary>
        ///
        [DataMember(Name = "speedType", EmitDefaultValue = false)]
        public int SpeedType {
            // SpeedType works the same way, so a value of 0 is never written.
            get { return _speedType;}
            set { _speedType = value;}
        }

        ///<summary>
        /// 卡口ID
        ///</summary>
        ///
        [DataMember(Name = "monitoringId", EmitDefaultValue = false)]
        public string MonitoringId {
            get { return _monitoringId;}
            set { _monitoringId = value;}
        }

        ///<summary>
        /// 卡口名称
        ///</summary>
        ///
        [DataMember(Name = "monitoringName", EmitDefaultValue = false)]
        public string MonitoringName {
            get { return _monitoringName;}
            set { _monitoringName = value;}
        }

        ///<summary>
        /// 车牌图片
        ///</summary>
        ///
        [DataMember(Name = "platePicUri", EmitDefaultValue = false)]
        public string PlatePicUri {
            // PlatePicUri and PlatePicUrl bind to different wire names, "platePicUri" and
            // "platePicUrl". A payload may fill either one, and nothing here copies between them.
            // The car picture pair works the same way.
            get { return _platePicUri;}
            set { _platePicUri = value;}
        }

        ///<summary>
        /// 整车图片
        ///</summary>
        ///
        [DataMember(Name = "carPicUri", EmitDefaultValue = false)]
        public string CarPicUri {
            get { return _carPicUri;}
            set { _carPicUri = value;}
        }

        /// <summary>
        /// Bound to "aswSyscode" and kept as an opaque string.
        /// </summary>
        [DataMember(Name = "aswSyscode", EmitDefaultValue = false)]
        public string AswSyscode {
            get { return _aswSyscode;}
            set { _aswSyscode = value;}
        }

        ///<summary>
        /// 原因
        ///</summary>
        ///
        [DataMember(Name = "reason", EmitDefaultValue = false)]
        public string Reason {
            get { return _reason;}
            set { _reason = value;}
        }

        ///<summary>
        /// 全网唯一标识
        ///</summary>
        ///
        [DataMember(Name = "uuid", EmitDefaultValue = false)]
        public string Uuid {
            // Uuid, EventId and IndexCode are three separate identifiers, and this class does
            // nothing to relate one to another.
            get { return _uuid;}
            set { _uuid = value;}
        }

        ///<summary>
        /// 路段名称
        ///</summary>
        ///
        [DataMember(Name = "pointIntervalName", EmitDefaultValue = false)]
        public string PointIntervalName {
            get { return _pointIntervalName;}
            set { _pointIntervalName = value;}
        }

        ///<summary>
        /// 车速
        ///</summary>
        ///
        [DataMember(Name = "speed", EmitDefaultValue = false)]
        public int Speed {
            // A Speed of 0 is omitted when writing, just like the other int members.
            get { return _speed;}
            set { _speed = value;}
        }

        ///<summary>
        /// 事件唯一标识
        ///</summary>
        ///
        [DataMember(Name = "indexCode", EmitDefaultValue = false)]
        public string IndexCode {
            get { return _indexCode;}
            set { _indexCode = value;}
        }

        ///<summary>
        /// 车主姓名
        ///</summary>
        ///
        [DataMember(Name = "personName", EmitDefaultValue = false)]
        public string PersonName {
            get { return _personName;}
            set { _personName = value;}
        }

        ///<summary>
        /// 联系电话
        ///</summary>
        ///
        [DataMember(Name = "phoneNo", EmitDefaultValue = false)]
        public string PhoneNo {
            get { return _phoneNo;}
            set { _phoneNo = value;}
        }

        ///<summary>
        /// 车牌图片
        ///</summary>
        ///
        [DataMember(Name = "platePicUrl", EmitDefaultValue = false)]
        public string PlatePicUrl {
            get { return _platePicUrl;}
            set { _platePicUrl = value;}
        }

        ///<summary>
        /// 整车图片
        ///</summary>
        ///
        [DataMember(Name = "carPicUrl", EmitDefaultValue = false)]
        public string CarPicUrl {
            get { return _carPicUrl;}
            set { _carPicUrl = value;}
        }

        ///<summary>
        /// 卡口编号
        ///</summary>
        ///
        [DataMember(Name = "crossingIndexCode", EmitDefaultValue = false)]
        public string CrossingIndexCode {
            // CrossingIndexCode and MonitoringId are both held as independent strings. No check
            // ties them to the same checkpoint.
            get { return _crossingIndexCode;}
            set { _crossingIndexCode = value;}
        }

        [DataMember(Name = "vehicleType", EmitDefaultValue = false)]
        public string VehicleType {
            // VehicleType, like the other vehicle and plate descriptors, is text, so any code
            // values arrive unconverted.
            get { return _vehicleType;}
            set { _vehicleType = value;}
        }

        ///<summary>
        /// vehicleColor
        ///</summary>
        ///
        [DataMember(Name = "vehicleColor", EmitDefaultValue = false)]
        public string VehicleColor {
            get { return _vehicleColor;}
            set { _vehicleColor = value;}
        }

        ///<summary>
        /// 号牌种类
        ///</summary>
        ///
        [DataMember(Name = "plateType", EmitDefaultValue = false)]
        public string PlateType {
            get { return _plateType;}
            set { _plateType = value;}
        }

        ///<summary>
        /// 号牌颜色
        ///</summary>
        ///
        [DataMember(Name = "plateColor", EmitDefaultValue = false)]
        public string PlateColor {
            get { return _plateColor;}
            set { _plateColor = value;}
        }

        ///<summary>
        /// 车辆品牌
        ///</summary>
        ///
        [DataMember(Name = "vehicleLogo", EmitDefaultValue = false)]
        public string VehicleLogo {
            get { return _vehicleLogo;}
            set { _vehicleLogo = value;}
        }

        ///<summary>
        /// 子品牌
        ///</summary>
        ///
        [DataMember(Name = "vehicleSubLogo", EmitDefaultValue = false)]
        public string VehicleSubLogo {
            get { return _vehicleSubLogo;}
            set { _vehicleSubLogo = value;}
        }

        ///<summary>
        /// 市局送
        ///</summary>
        ///
        [DataMember(Name = "vehicleModel", EmitDefaultValue = false)]
        public string VehicleModel {
            get { return _vehicleModel;}
            set { _vehicleModel = value;}
        }

        ///<summary>
        /// 车道编号
        ///</summary>
        ///
        [DataMember(Name = "laneNo", EmitDefaultValue = false)]
        public string LaneNo {
            get { return _laneNo;}
            set { _laneNo = value;}
        }

        ///<summary>
        /// 市局送
        ///</summary>
        ///
        [DataMember(Name = "direction", EmitDefaultValue = false)]
        public string Direction {
            get { return _direction;}
            set { _direction = value;}
        }

        ///<summary>
        /// 扩展字段
        ///</summary>
        ///
        [DataMember(Name = "extendJson", EmitDefaultValue = false)]
        public string ExtendJson {
            // ExtendJson holds nested JSON as one raw string. It is not parsed into members here,
            // so callers must deserialize it themselves.
            get { return _extendJson;}
            set { _extendJson = value;}
        }

        ///<summary>
        /// 事件类型
        ///</summary>
        ///
        [DataMember(Name = "alarmType", EmitDefaultValue = false)]
        public string AlarmType {
            // AlarmType is a string, unlike the int IllegalType, so it is written whenever it is
            // non-null, even if it is empty.
            get { return _alarmType;}
            set { _alarmType = value;}
        }
    }
}
