/*
 * Defines the MIBEVIK request payloads: a base request with the pno, token, timestamp and sign
 * fields, and a vehicle entry request that wraps a list of ParkInData items. A caller creates a
 * MibevikParkInRequest, whose constructor stamps pno and timestamp. It then converts a parking
 * entry model with the static From method and assigns the returned list to DataItems. From reads
 * the park code and name from configuration. It finds the entry equipment through MibevikUtil in
 * three steps, first by plate number, then by controller, then by device.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Park.Controller;
using tordenia.os.Pub.Device;

namespace tordenia.os.Custom.MIBEVIK
{
    #region 请求
    /// <summary>
    /// The KnownType attributes let a DataContract serializer handle the four derived request types
    /// when they are held through a MibevikRequest reference. A new subclass sent that way needs
    /// its own attribute here.
    /// </summary>
    [DataContract]
    [KnownType(typeof(MibevikParkSpaceRequest))]
    [KnownType(typeof(MibevikParkInRequest))]
    [KnownType(typeof(MibevikParkOutRequest))]
    [KnownType(typeof(MibevikLoadRequest))]
    public class MibevikRequest : ClientSyncCommunicatorRequest
    {
        private string _pno;
        [DataMember(Name = "pno")]
        public string Pno
        {
            get { return _pno; }
            set { _pno = value; }
        }
        private string _token;
        [DataMember(Name = "token")]
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }
        private string _timestamp;
        [DataMember(Name = "timestamp")]
        public string Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        private string _sign;
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return _sign; }
            set { _sign = value; }
        }

    }
    #endregion

    #region 入场请求
    [DataContract]
    public class MibevikParkInRequest : MibevikRequest
    {
        /// <summary>
        /// The timestamp is taken once, at construction, from the local clock with milliseconds. A
        /// request built now and sent later still carries its construction time. Token and sign are
        /// left unset here.
        /// </summary>
        public MibevikParkInRequest()
        {
            this.Pno = "mibevik_park";
            // The "HH" format is the 24-hour clock, so 14:05 and 02:05 give different text before
            // conversion.
            this.Timestamp = MibevikUtil.CreateTimestamp(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
        }

        private List<ParkInData> _dataItems;
        [DataMember(Name = "dataItems")]
        public List<ParkInData> DataItems
        {
            get { return _dataItems; }
            set { _dataItems = value; }
        }

        /// <summary>
        /// Returns a list holding exactly one item for a non-null model. Returns null when the
        /// model is null or when any step throws, including the util lookups; the exception is
        /// logged at Info level. DataItems is left untouched, so the caller must assign the list.
        /// </summary>
        public static List<ParkInData> From(HstParkEnterModel model)
        {
            if (model == null) { return null;}
            List<ParkInData> items = new List<ParkInData>();
            try
            {
                ParkInData parkInData = new ParkInData();

                parkInData.ParkCode = Config.Get("system.parkID");
                parkInData.ParkName = Config.ParkName;
                // The business serial becomes the item ID as text, while the entry time and
                // operator are copied unchanged from the model.
                parkInData.ItemId = Convert.ToString(model.BizSn);
                parkInData.CarNumber = model.CarNumber;
                parkInData.InTime = model.ActTime;
                parkInData.InOperator = model.Uid;
                // Equipment fields are filled only when a controller number is found for the plate
                // and that controller resolves to a model. Otherwise EquipCode and EquipName stay
                // null.
                string controllerNo = MibevikUtil.GetInControllerNo(model.CarNumber);
                if (!string.IsNullOrEmpty(controllerNo))
                {
                    ControllerModel controller = MibevikUtil.GetControllerModel(controllerNo);
                    if (controller != null)
                    {
                        DeviceModel dev = MibevikUtil.GetDeviceModel(controller.DeviceID);
                        // EquipCode is the controller's device ID as text, while EquipName comes
                        // from the separate device lookup.
                        parkInData.EquipCode = Convert.ToString(controller.DeviceID);
                        parkInData.EquipName = dev.DeviceName;
                    }
                }
                
                parkInData.CarColor = MibevikUtil.GetPlateColor(model.CarNumber);
                // Attach is set to an empty string rather than left null, so the serialized item
                // carries an empty attach value.
                parkInData.Attach = "";
                items.Add(parkInData);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Info("组装入场数据出现错误：", ex);
                return null;
            }
            return items;

        }
    }
    #endregion

    #region 入场请求内部请求数据模型
    /// <summary>
    /// Holds one vehicle entry item. The DataMember names are the keys sent, and every value is
    /// carried as a string.
    /// </summary>
    [DataContract]
    public class ParkInData
    {
        private string _itemId;
        [DataMember(Name = "itemId")]
        public string ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private string _parkName;
        [DataMember(Name = "parkName")]
        public string ParkName
        {
            get { return _parkName; }
            set { _parkName = value; }
        }
        private string _parkCode;
        [DataMember(Name = "parkCode")]
        public string ParkCode
        {
            get { return _parkCode; }
            set { _parkCode = value; }
        }
        private string _inTime;
        [DataMember(Name = "inTime")]
        public string InTime
        {
            get { return _inTime; }
            set { _inTime = value; }
        }
        private string _inOperator;
        [DataMember(Name = "inOperator")]
        public string InOperator
        {
            get { return _inOperator; }
            set { _inOperator = value; }
        }
        private string _carNumber;
        [DataMember(Name = "carNumber")]
        public string CarNumber
        {
            get { return _carNumber; }
            set { _carNumber = value; }
        }
        private string _equipName;
        [DataMember(Name = "equipName")]
        public string EquipName
        {
            get { return _equipName; }
            set { _equipName = value; }
        }
        private string _equipCode;
        [DataMember(Name = "equipCode")]
        public string EquipCode
        {
            get { return _equipCode; }
            set { _equipCode = value; }
        }
        private string _carColor;
        [DataMember(Name = "carColor")]
        public string CarColor
        {
            get { return _carColor; }
            set { _carColor = value; }
        }
        private string _attach;
        [DataMember(Name = "attach")]
        public string Attach
        {
            get { return _attach; }
            set { _attach = value; }
        }
    }
    #endregion

}
