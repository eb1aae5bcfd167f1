/*
 * Builds the device record uploaded to the Obverel platform from local cameras, doors and parking
 * barrier controllers. The constructor fills defaults from ObverelConfig (coordinates, contact
 * person and mobile, community code) plus a fixed org code and status. Each From overload then
 * overwrites the fields specific to that device. Coordinates from the source replace the
 * configured ones only when both are positive. The DataContract attributes set the serialized
 * shape, including the Community_Code rename and the fields dropped when left at their default.
 */
using tordenia.os.Acss.Door;
using tordenia.os.Park.Controller;
using tordenia.os.Pub.Upload;
using tordenia.os.Pub.VideoCtrl;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.os.Custom.Obverel
{
    [DataContract]
    public class ObverelDeviceInfo : ResultData
    {
        private string _code;
        private string _name;
        private string _type;
        private string _model;
        private string _manufacturer;
        private string _serialNumber;
        private string _longitude;
        private string _latitude;
        private string _orgCode;
        private string _status;
        private string _deviceContent;
        private string _devicetor;
        private string _devicetorMobile;
        private string _communityCode;
        private string _dataSourceID;
        private long _buildingId;

        [DataMember]
        public string Code { get => _code; set => _code = value; }
        [DataMember]
        public string Name { get => _name; set => _name = value; }
        [DataMember]
        public string Type { get => _type; set => _type = value; }
        [DataMember]
        public string Model { get => _model; set => _model = value; }
        [DataMember]
        public string Manufacturer { get => _manufacturer; set => _manufacturer = value; }
        [DataMember]
        public string SerialNumber { get => _serialNumber; set => _serialNumber = value; }
        [DataMember]
        public string Longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }
        [DataMember]
        public string Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }
        [DataMember]
        public string OrgCode { get => _orgCode; set => _orgCode = value; }
        /// <summary>
        /// Left out of the serialized output when null; the constructor sets it to "0", so it is
        /// normally present.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [DataMember]
        public string Devicetor
        {
            get { return _devicetor; }
            set { _devicetor = value; }
        }
        [DataMember]
        public string DevicetorMobile
        {
            get { return _devicetorMobile; }
            set { _devicetorMobile = value; }
        }
        [DataMember]
        public string DeviceContent { get => _deviceContent; set => _deviceContent = value; }
        [DataMember(Name = "Community_Code")]
        public string CommunityCode
        {
            get { return _communityCode; }
            set { _communityCode = value; }
        }

        [DataMember]
        public string DataSourceID { get => _dataSourceID; set => _dataSourceID = value; }
        /// <summary>
        /// Left out when 0; nothing here assigns it, so it appears only if a caller sets a non-zero
        /// value.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public long BuildingId { get => _buildingId; set => _buildingId = value; }


        public ObverelDeviceInfo()
        {
            // Example: a camera with Longitude 0 keeps ObverelConfig.Longitude and
            // ObverelConfig.Latitude, because the override in From needs both source values above
            // zero.
            Longitude = ObverelConfig.Longitude;
            Latitude = ObverelConfig.Latitude;
            OrgCode = "5";//5-物业公司,固定值
            Status = "0";
            DevicetorMobile = ObverelConfig.DevicetorMobile;
            Devicetor = ObverelConfig.Devicetor;
            CommunityCode = ObverelConfig.CommunityCode;
        }



        /// <summary>
        /// 将本地摄像头转换成中心对象
        /// </summary>
        /// <param name="uploadData"></param>
        /// <returns></returns>
        public static ObverelDeviceInfo From(Pub.VideoCtrl.VideoCtrlModel uploadData)
        {
            // A null source yields null rather than an exception, so callers must check the
            // result.
            if (uploadData == null)
            {
                return null;
            }

            var model = new ObverelDeviceInfo();
            model.Code = uploadData.MonDeviceNo;
            model.Name = uploadData.FullName;
            model.Type = "12";//12-摄像机
            model.Model = uploadData.MonDeviceNo;
            model.Manufacturer = Config.SystemID;
            model.SerialNumber = uploadData.MonDeviceNo;
            model.OrgCode = "5";
            model.Status = "0";
            // Falls back to the full name when Remark is null or empty, so DeviceContent is empty
            // only if both are.
            model.DeviceContent = string.IsNullOrEmpty(uploadData.Remark) ? uploadData.FullName : uploadData.Remark;
            model.DataSourceID = uploadData.MonDeviceNo;
            if (uploadData.Longitude > 0 && uploadData.Latitude > 0)
            {
                model.Longitude = uploadData.Longitude.ToString();
                model.Latitude = uploadData.Latitude.ToString();
            }

            return model;
        }


        public static ObverelDeviceInfo From(Acss.Door.DoorModel uploadData)
        {
            if (uploadData == null)
            {
                return null;
            }

            var model = new ObverelDeviceInfo();
            model.Code = uploadData.MonDeviceNo;
           model.Name = uploadData.DoorName;
            // Doors get their own type code; the other fields follow the camera mapping, with the
            // door name used where the camera uses its full name.
            model.Type = "10";
            model.Model = uploadData.MonDeviceNo;
            model.Manufacturer = Config.SystemID;
            model.SerialNumber = uploadData.MonDeviceNo;
            model.OrgCode = "5";
            model.Status = "0";
            model.DeviceContent = string.IsNullOrEmpty(uploadData.Remark) ? uploadData.DoorName : uploadData.Remark;
            model.DataSourceID = uploadData.MonDeviceNo;
            if (uploadData.Longitude > 0 && uploadData.Latitude > 0)
            {
                model.Longitude = uploadData.Longitude.ToString();
                model.Latitude = uploadData.Latitude.ToString();
            }

            return model;
        }
        /// <summary>
        /// 将本地车辆道闸转换成中心对象
        /// </summary>
        /// <param name="uploadData"></param>
        /// <returns></returns>
        public static ObverelDeviceInfo From(UploadModel uploadData)
        {
            if (uploadData == null)
            {
                return null;
            }

            // controller stays null unless the branch below loads or rebuilds one, and a null
            // controller makes the method fall through to return null.
            ControllerModel controller = null;
            ControllerService cs = ObjectFactory.GetService<Park.Controller.ControllerService>();
            // Only Park_Controller rows produce a device; Park_VideoSet and any other table name
            // end in a null result.
            switch (uploadData.TableName)
            {
                case "Park_Controller":
                    if (uploadData.Action == 2)
                    {
                        //如果是删除，参数替换替换成uploadData.Data
                         JObject dataJson = JObject.Parse(uploadData.Data);
                        // The JSON must contain Address, InOutFlag, FullName and ControllerNo as
                        // well: a missing key makes ToString throw a NullReferenceException, and a
                        // non-numeric InOutFlag or ID makes int.Parse throw a FormatException;
                        // JSON without ID yields null.
                        if (dataJson["ID"] != null)
                        {
                            controller = new ControllerModel();
                            controller.Address = dataJson["Address"].ToString();
                            controller.InOutFlag = int.Parse(dataJson["InOutFlag"].ToString());
                            controller.FullName = dataJson["FullName"].ToString();
                            controller.DeviceID = int.Parse(dataJson["ID"].ToString());
                            controller.ControllerNo = dataJson["ControllerNo"].ToString();
                            // Because CtrlRemark is set, DeviceContent below takes this remark
                            // instead of the full name for deleted controllers.
                            controller.CtrlRemark = "车辆道闸已删除";
                        }
                    }
                    else
                    {
                        // For any action other than 2, the current controller is loaded by the
                        // upload's PKV; if none matches, the method returns null.
                        controller = cs.GetControllerByNo(uploadData.PKV);
                    }
                    if (controller != null)
                    {
                        var model = new ObverelDeviceInfo();
                        model.Code = controller.ControllerNo;
                        model.Name = controller.FullName;
                        model.Type = "8";
                        model.Model = controller.ControllerNo;
                        model.Manufacturer = Config.SystemID;
                        model.SerialNumber = controller.ControllerNo;
                        model.OrgCode = "5";
                        // Example: Action 2 gives Status "2", and any other action keeps "0".
                        model.Status = uploadData.Action == 2 ? "2" : "0";// 是（2/1） 否（0）删除车场控制器时，将车场控制器设备的设备状态置为已拆除（2/1）
                        model.DeviceContent = string.IsNullOrEmpty(controller.CtrlRemark) ? controller.FullName : controller.CtrlRemark;
                        model.DataSourceID = controller.ControllerNo;
                        // Both latitude and longitude must be positive before the configured
                        // coordinates are replaced.
                        if (controller.CtrlLat > 0 && controller.CtrlLng > 0)
                        {
                            model.Longitude = controller.CtrlLng.ToString();
                            model.Latitude = controller.CtrlLat.ToString();
                        }
                        return model;
                    }
                    break;
                case "Park_VideoSet":
                    break;
            }

            return null;
        }

    }
}
