/*
 * Builds the checkpoint record for a parking-lot barrier gate that is reported upstream as a WCF
 * data contract, with each property mapped to a short wire name. The static From method takes an
 * upload entry and fills the record from one of two sources: the JSON snapshot carried in a
 * deletion entry (Action 2), or the controller currently stored under the entry's key. It then
 * adds the configured region code, park name and owning unit. The constructor supplies default
 * coordinates from configuration and fixed type codes, which From keeps unless the controller has
 * its own positive coordinates. From returns null whenever the gate cannot be reported.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;
using tordenia.os.Park.Controller;
using tordenia.os.Pub.SysType;

namespace tordenia.os.Custom.Bravovex
{
    /// <summary>
    /// 表function Class. 数据类，支持WCF
    /// </summary>
    [DataContract]
    public class BravovexParkGateInfo : ResultData
    {
        #region Properties

        private string _Code;
        /// <summary>
        /// 卡口编号
        /// </summary>
        [DataMember(Name = "KKBH")]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        /// XZQHBM and GLDWMC carry no Name in their DataMember, so they go on the wire under their
        /// property names, unlike the other members.
        /// </summary>
        private string _XZQHBM;
        /// <summary>
        /// 行政区划编码
        /// </summary>
        [DataMember]
        public string XZQHBM
        {
            get { return _XZQHBM; }
            set { _XZQHBM = value; }
        }

        private string _Address;
        /// <summary>
        /// 安装地点
        /// </summary>
        [DataMember(Name = "KKDZ")]
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        private string _ParkName;
        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "MC")]
        public string ParkName
        {
            get { return _ParkName; }
            set { _ParkName = value; }
        }

        private string _Name;
        /// <summary>
        /// 卡口名称
        /// </summary>
        [DataMember(Name = "KKMC")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Type;
        /// <summary>
        /// 卡口类型
        /// </summary>
        [DataMember(Name = "KKWZLX")]
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private decimal _Longitude;
        /// <summary>
        /// 卡口经度
        /// </summary>
        [DataMember(Name = "JD")]
        public decimal Longitude
        {
            get { return _Longitude; }
            set { _Longitude = value; }
        }

        private decimal _Latitude;
        /// <summary>
        /// 卡口纬度
        /// </summary>
        [DataMember(Name = "WD")]
        public decimal Latitude
        {
            get { return _Latitude; }
            set { _Latitude = value; }
        }

        private string _AppType;
        /// <summary>
        /// 卡口的应用类型
        /// </summary>
        [DataMember(Name = "KKYYLX")]
        public string AppType
        {
            get { return _AppType; }
            set { _AppType = value; }
        }

        private string _DirectionType;
        /// <summary>
        /// 卡口方向类型
        /// </summary>
        [DataMember(Name = "FXLX")]
        public string DirectionType
        {
            get { return _DirectionType; }
            set { _DirectionType = value; }
        }

        private string _DirectionDesc;
        /// <summary>
        /// 卡口方向描述
        /// </summary>
        [DataMember(Name = "FXMS")]
        public string DirectionDesc
        {
            get { return _DirectionDesc; }
            set { _DirectionDesc = value; }
        }

        private string _Picture;
        /// <summary>
        /// 卡口图片（Base64 编码）
        /// </summary>
        [DataMember(Name = "SJZP_DATA")]
        public string Picture
        {
            get { return _Picture; }
            set { _Picture = value; }
        }

        private string _GLDWMC;
        /// <summary>
        /// 所属单位
        /// </summary>
        [DataMember]
        public string GLDWMC
        {
            get { return _GLDWMC; }
            set { _GLDWMC = value; }
        }

        private string _Status;
        /// <summary>
        /// 卡口状态
        /// </summary>
        [DataMember(Name = "KKZT")]
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        #endregion Properties

        #region Construct Function

        /// <summary>
        /// 构造函数
        /// </summary>
        public BravovexParkGateInfo()
        {
            // Configured coordinates are the fallback for gates without their own position; a
            // non-empty value that is not a number makes Convert.ToDecimal throw, so construction
            // fails.
            if (!string.IsNullOrEmpty(BravovexConfig.Longitude))
            {
                Longitude = Convert.ToDecimal(BravovexConfig.Longitude);
            }
            if (!string.IsNullOrEmpty(BravovexConfig.Latitude))
            {
                Latitude = Convert.ToDecimal(BravovexConfig.Latitude);
            }

            // Fixed type and application codes set on every instance; From never changes them.
            Type = "5";
            AppType = "4";
        }
        #endregion

        #region Methods

        /// <summary>
        /// 将道闸上报数据转换为标准格式
        /// </summary>
        /// <param name="uploadData">上报数据</param>
        /// <returns>道闸上报数据</returns>
        public static BravovexParkGateInfo From(tordenia.os.Pub.Upload.UploadModel uploadData)
        {
            if (uploadData == null)
            {
                return null;
            }
            BravovexParkGateInfo res = null;
            ControllerModel theData = null;
            // Action 2 is a deletion: the controller row no longer exists, so its fields are read
            // from the JSON stored in the upload entry's Data.
            if (uploadData.Action == 2)//删除数据已不存在，只有上传的数据
            {
                Newtonsoft.Json.Linq.JObject obj = Newtonsoft.Json.Linq.JObject.Parse(uploadData.Data);//解析 info文件
                // Without an ID the snapshot is ignored, theData stays null and the method returns
                // null; with an ID, the Address, InOutFlag, FullName and ControllerNo keys must
                // also be present, and InOutFlag and ID must parse as integers, or an exception
                // propagates.
                if (obj["ID"] != null)
                {
                    theData = new ControllerModel();
                    theData.Address = obj["Address"].ToString();
                    theData.InOutFlag = Int32.Parse(obj["InOutFlag"].ToString());
                    theData.FullName = obj["FullName"].ToString();
                    theData.DeviceID = Int32.Parse(obj["ID"].ToString());
                    theData.ControllerNo = obj["ControllerNo"].ToString();
                    theData.CtrlRemark = "车辆道闸已删除";
                }
            }
            else
            {
                // Any other action looks the controller up by the upload entry's key; a missing
                // controller leaves theData null and the method returns null.
                ControllerService controllerService = ObjectFactory.GetService<ControllerService>();
                theData = controllerService.GetControllerByNo(uploadData.PKV);
                // A live gate needs an install address or a connected road name to serve as its
                // checkpoint address; with neither, a warning is logged and nothing is reported.
                if ((theData != null) && string.IsNullOrEmpty(theData.InstallAddress) && string.IsNullOrEmpty(theData.CtrlRoadName))
                {
                    Logger.GetRoot().Warn(string.Format("需要把道闸[{0}]的【安装地址】或【连接道路名称】配置成卡口地址（标准地址）。", theData.FullName));
                    return null;
                }
            }
            if (theData != null)
            {

                res = new BravovexParkGateInfo();
                res.Code = theData.ControllerNo;
                res.XZQHBM = BravovexConfig.XZQHBM;
                // InstallAddress wins; CtrlRoadName is used only when InstallAddress is null or
                // empty.
                res.Address = string.IsNullOrEmpty(theData.InstallAddress) ? theData.CtrlRoadName : theData.InstallAddress;
                res.ParkName = Config.ParkName;
                res.Name = theData.FullName;
                // Both coordinates must be positive to replace the constructor defaults: CtrlLat
                // 30.5 with CtrlLng 0 keeps the configured position.
                if (theData.CtrlLat > 0 && theData.CtrlLng > 0)
                {
                    res.Longitude = Convert.ToDecimal(theData.CtrlLng);
                    res.Latitude = Convert.ToDecimal(theData.CtrlLat);
                }
                // The direction type is the numeric in/out flag written as text, so 1 becomes "1".
                res.DirectionType = theData.InOutFlag.ToString();
                // A positive direction code is looked up in the ParkCtrlDirection system type
                // list; an unknown code drops the whole record rather than sending it without a
                // description.
                if (theData.Direction > 0)
                {
                    SysTypeService sysTypeService = ObjectFactory.GetService<SysTypeService>();
                    SysTypeModel direction = sysTypeService.GetModelByID("ParkCtrlDirection", theData.Direction.ToString());
                    if (direction == null)
                    {
                        Logger.GetRoot().Warn(string.Format("道闸[{0}]的方向描述代码{1}不存在。", theData.FullName, theData.Direction));
                        return null;
                    }
                    res.DirectionDesc = direction.ItemValue;
                }
                res.Picture = theData.Picture;
                res.GLDWMC = BravovexConfig.GLDW;
                // Status "4" marks a deleted gate and "1" any other action.
                res.Status = uploadData.Action == 2 ? "4" : "1";
            }
            return res;
        }
        #endregion Methods
    }
}
