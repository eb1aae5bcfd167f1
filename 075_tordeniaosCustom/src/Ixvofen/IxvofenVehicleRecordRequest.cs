/*
 * Builds the vehicle pass record request for the Ixvofen service from a park entry or leave model.
 * Each From overload copies plate, time and device fields into a nested VehicleRecordData,
 * base64-encodes the capture image, looks up the car's in or out detail through CarService to set
 * the release mode, and derives a 20-character CarInfoId from HZuId. The two overloads differ only
 * in the passage type, the detail lookup they use and the exit-only Duration, so a change to one
 * usually belongs in both. The constructor fixes the business type code that the base request
 * carries.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Park.Car;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.os.Custom.Ixvofen
{
    [DataContract]
    [Serializable]
    public class IxvofenVehicleRecordRequest : IxvofenRequest
    {
        public IxvofenVehicleRecordRequest()
            : base()
        {
            // Every instance gets this business type, whichever factory builds it, because the
            // constructor sets it before any data is attached.
            this.BusiTypeCode = "PARKING_vehicle_record";
        }

        /// <summary>
        /// The payload is serialized under the "datas" key; the factories always fill it, while a
        /// request made with the plain constructor has no data until it is assigned.
        /// </summary>
        [DataMember(Name = "datas")]
        public VehicleRecordData Data { get; set; }

        #region Factory

        /// <summary>
        /// 入场
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static IxvofenVehicleRecordRequest From(HstParkEnterModel model)
        {
            // A record is built only when a capture file path is present; with a null model or an
            // empty HZfile the caller gets null and has nothing to send.
            if (model == null || string.IsNullOrEmpty(model.HZfile))
            {
                return null;
            }
            var request = new IxvofenVehicleRecordRequest();
            var data = new VehicleRecordData();
            // HZuId feeds TransactionId, CarInfoId, MotorVehicleId, SourceId and DataSourceId, so
            // one identifier appears under several keys of the same record.
            data.TransactionId = model.HZuId;
            data.ParkingCode = IxvofenConfig.ParkCode;
            data.LicensePlate = model.CarNumber;
            data.RecordTime = model.ActTime;
            data.UserType = "3"; //公安出入记录的过车类型，默认为3（公安机关车辆）
            // "1" marks an entry; the leave overload sends "2" in the same field.
            data.PassageType = "1";	//CTG通行类型, 默认为0, 1-入口, 2-出口
            data.PassageId = model.ControllerNo;  // 通行设备ID
            data.PassageName = model.ControllerName;	//	通行设备名称，未知可和CTG编码一致
            data.OpenResult = "1"; //放行结果，0-否，1-是
            // The image is read and encoded here, so HZfile has to point at a readable file when
            // the request is built.
            data.Snapshot = ImageConvertUtil.ImageToBase64String(model.HZfile);
            //进出类别
            var carIn = ObjectFactory.GetService<CarService>().GetCarInDetail(Convert.ToInt64(model.BatchCode), 0);
            // The lookup just above needs BatchCode to convert to a 64-bit integer, since
            // Convert.ToInt64 throws otherwise. An entry detail flagged IsHandIn gives OpenMode 1;
            // any other detail, or no detail at all, gives 0.
            if (carIn != null)
            {
                data.OpenMode = carIn.IsHandIn ? 1 : 0;
            }
            else
            {
                data.OpenMode = 0;
            }
            data.LicensePlateColor = IxvofenUtil.GetColor(model.PlateColor);
            //|车辆基本信息ID 位数限制20，特殊处理：截取HZuId后20个字符或不足20位左补零
            data.CarInfoId = model.HZuId.Length > 20 ? model.HZuId.Substring(model.HZuId.Length - 20) : model.HZuId.PadLeft(20, '0');
            // CarInfoId, set just before, is always 20 characters long: a 25-character HZuId keeps
            // only its last 20 characters, while "12345" is left-padded into fifteen zeros
            // followed by 12345.
            data.InfoKind = 2; //基本信息来源，1-公安综合平台提供的数据，2-非公安综合平台提供的数据
            data.MotorVehicleId = model.HZuId; //routecode
            data.IsMotorVehicleReg = 1; //0-未在公安综合系统登记的车辆，1-在公安综合系统登记的车辆
            data.SourceId = model.HZuId;//来源编号
            data.DeviceUuid = model.ControllerNo;//设备UUID
            data.DataSourceId = model.HZuId;//服务商用于标识基础数据的编号
            // Fields never set here (Name, IdType, IdCardNum, VisitRecordId, LicensePlateSnapshot,
            // CarType, FocusType) stay null or 0 and are left out of the output because they are
            // marked EmitDefaultValue = false. Duration has no such flag, so on entry it is
            // written as null.
            request.Data = data;

            return request;
        }
        /// <summary>
        /// 出场
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static IxvofenVehicleRecordRequest From(HstParkLeaveModel model)
        {
            // Same guard as the entry overload: without a capture file path no exit record is
            // produced.
            if (model == null || string.IsNullOrEmpty(model.HZfile))
            {
                return null;
            }
            var request = new IxvofenVehicleRecordRequest();
            var data = new VehicleRecordData();
            data.TransactionId = model.HZuId;
            data.ParkingCode = IxvofenConfig.ParkCode;
            data.LicensePlate = model.CarNumber;
            data.RecordTime = model.ActTime;
            data.UserType = "3"; //公安出入记录的过车类型，默认为3（公安机关车辆）
            // "2" marks an exit; everything else in this block matches the entry mapping.
            data.PassageType = "2";	//CTG通行类型, 默认为0, 1-入口, 2-出口
            data.PassageId = model.ControllerNo;  // 通行设备ID
            data.PassageName = model.ControllerName;	//	通行设备名称，未知可和CTG编码一致
            data.OpenResult = "1"; //放行结果，0-否，1-是
            data.Snapshot = ImageConvertUtil.ImageToBase64String(model.HZfile);
            //进出类别
            var carOut = ObjectFactory.GetService<CarService>().GetCarOutDetail(Convert.ToInt64(model.BatchCode), 0);
            // The exit detail's IsHandIn decides OpenMode as on entry. Duration is filled only
            // when the detail exists and ParkTime has a value; otherwise it stays null and is
            // still serialized, as null.
            if (carOut != null)
            {
                data.OpenMode = carOut.IsHandIn ? 1 : 0;
                if (carOut.ParkTime.HasValue)
                    data.Duration = carOut.ParkTime.Value.ToString();
            }
            else
            {
                data.OpenMode = 0;
            }
            data.LicensePlateColor = IxvofenUtil.GetColor(model.PlateColor);
            //|车辆基本信息ID 位数限制20，特殊处理：截取HZuId后20个字符或不足20位左补零
            data.CarInfoId = model.HZuId.Length > 20 ? model.HZuId.Substring(model.HZuId.Length - 20) : model.HZuId.PadLeft(20, '0');
            // CarInfoId above follows the same 20-character rule as on entry: the last 20
            // characters of a longer HZuId, or the id left-padded with zeros.
            data.InfoKind = 2; //基本信息来源，1-公安综合平台提供的数据，2-非公安综合平台提供的数据
            data.MotorVehicleId = model.HZuId; //routecode
            data.IsMotorVehicleReg = 1; //0-未在公安综合系统登记的车辆，1-在公安综合系统登记的车辆
            data.SourceId = model.HZuId;//来源编号
            data.DeviceUuid = model.ControllerNo;//设备UUID
            data.DataSourceId = model.HZuId;//服务商用于标识基础数据的编号
            request.Data = data;

            return request;
        }
        #endregion

        /// <summary>
        /// 出入数据
        /// </summary>
        [DataContract]
        public class VehicleRecordData
        {
            /// <summary>
            /// 停车场编码
            /// </summary>
            [DataMember(Name = "parkingCode")]
            public string ParkingCode { get; set; }
            /// <summary>
            /// 交易记录ID
            /// </summary>
            [DataMember(Name = "transactionId")]
            public string TransactionId { get; set; }
            /// <summary>
            /// 号牌号码	
            /// </summary>
            [DataMember(Name = "licensePlate")]
            public string LicensePlate { get; set; }
            /// <summary>
            /// 过车时间,格式：yyyy-MM-dd HH:mm:ss 
            /// </summary>
            [DataMember(Name = "recordTime")]
            public string RecordTime { get; set; }
            /// <summary>
            /// 公安出入记录的过车类型，默认为3（公安机关车辆）
            /// </summary>
            [DataMember(Name = "userType")]
            public string UserType { get; set; }
            /// <summary>
            /// 车主名称
            /// </summary>
            [DataMember(Name = "name", EmitDefaultValue = false)]
            public string Name { get; set; }
            /// <summary>
            /// 证件类型
            /// </summary>
            [DataMember(Name = "idType", EmitDefaultValue = false)]
            public string IdType { get; set; }
            /// <summary>
            /// 车主证件号码
            /// </summary>
            [DataMember(Name = "idCardNum", EmitDefaultValue = false)]
            public string IdCardNum { get; set; }
            /// <summary>
            /// 访客记录ID
            /// </summary>
            [DataMember(Name = "visitRecordId", EmitDefaultValue = false)]
            public string VisitRecordId { get; set; }
            /// <summary>
            /// CTG通行类型, 默认为0, 1-入口, 2-出口
            /// </summary>
            [DataMember(Name = "passageType")]
            public string PassageType { get; set; }
            /// <summary>
            /// 通行设备ID
            /// </summary>
            [DataMember(Name = "passageId")]
            public string PassageId { get; set; }
            /// <summary>
            /// 通行设备名称，未知可和CTG编码一致
            /// </summary>
            [DataMember(Name = "passageName")]
            public string PassageName { get; set; }
            /// <summary>
            /// 放行结果，0-否，1-是
            /// </summary>
            [DataMember(Name = "openResult")]
            public string OpenResult { get; set; }
            /// <summary>
            /// 车牌抓拍图通过urlencode机制生成,存储URL路径
            /// </summary>
            [DataMember(Name = "licensePlateSnapshot", EmitDefaultValue = false)]
            public string LicensePlateSnapshot { get; set; }
            /// <summary>
            /// 抓拍图片通过urlencode机制转换生成,存储URL路径
            /// </summary>
            [DataMember(Name = "snapshot")]
            public string Snapshot { get; set; }
            /// <summary>
            /// 服务商车辆收费类型，具体参照收费类型枚举
            /// </summary>
            [DataMember(Name = "carType", EmitDefaultValue = false)]
            public int CarType { get; set; }
            /// <summary>
            /// 放行方式
            /// </summary>
            [DataMember(Name = "openMode")]
            public int OpenMode { get; set; }
            /// <summary>
            /// 号牌颜色
            /// </summary>
            [DataMember(Name = "licensePlateColor")]
            public string LicensePlateColor { get; set; }
            /// <summary>
            /// 车辆基本信息ID 位数限制20
            /// </summary>
            [DataMember(Name = "carInfoID")]
            public string CarInfoId { get; set; }
            /// <summary>
            /// 基本信息来源，1-公安综合平台提供的数据，2-非公安综合平台提供的数据
            /// </summary>
            [DataMember(Name = "infoKind")]
            public int InfoKind { get; set; }
            /// <summary>
            /// 车辆登记ID
            /// </summary>
            [DataMember(Name = "motorVehicleID")]
            public string MotorVehicleId { get; set; }
            /// <summary>
            /// 0-未在公安综合系统登记的车辆，1-在公安综合系统登记的车辆
            /// </summary>
            [DataMember(Name = "isMotorVehicleReg")]
            public int IsMotorVehicleReg { get; set; }
            /// <summary>
            /// 来源编号
            /// </summary>
            [DataMember(Name = "sourceID")]
            public string SourceId { get; set; }
            /// <summary>
            /// 停车时长（单位分钟，出口必传）
            /// </summary>
            [DataMember(Name = "duration")]
            public string Duration { get; set; }
            /// <summary>
            /// 车辆通过的设备或车道UUID
            /// </summary>
            [DataMember(Name = "deviceUuid")]
            public string DeviceUuid { get; set; }
            /// <summary>
            /// 布控类型，0-非布控车辆，1-当事人车辆，2-交通肇事车辆，9--其他布控目标
            /// </summary>
            [DataMember(Name = "focusType", EmitDefaultValue = false)]
            public int FocusType { get; set; }
            /// <summary>
            /// 服务商用于标识基础数据的编号
            /// </summary>
            [DataMember(Name = "dataSourceId")]
            public string DataSourceId { get; set; }
        }
    }
}
