/*
 * Data-contract types describe parking service responses: a pre-query payment result and an order
 * response that carries a list of order records. Each field is exposed through a property tagged
 * with a DataMember name, and that name, not the property name, is the key used when a
 * data-contract serializer reads or writes these objects. Several order properties map to
 * differently named keys, so code reading the payload must use the wire names.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using Newtonsoft.Json;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// Carries both DataContract and Serializable, so it can go through data-contract serialization
    /// by its property keys or through field-based runtime serialization.
    /// </summary>
    [DataContract]
    [Serializable()]
    public class UmsParkingPayPreQueryResponseData
    {
        private int _status;
        [DataMember(Name = "status")]
        public int Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        private string _signTime;
        [DataMember(Name = "signTime")]
        public string SignTime
        {
            get { return this._signTime; }
            set { this._signTime = value; }
        }

        private int _statusDescription;
        /// <summary>
        /// Typed as int, so the statusDescription value must be numeric for deserialization to
        /// succeed.
        /// </summary>
        [DataMember(Name = "statusDescription")]
        public int StatusDescription
        {
            get { return this._statusDescription; }
            set { this._statusDescription = value; }
        }
    }

    /// <summary>
    /// Adds only the order list; any other response fields come from the base class.
    /// </summary>
    [DataContract]
    public class UmsParkingOrderResponse : UmsParkingResponse2
    {
        private List<UmsParkingOrderResponseData> _data;
        /// <summary>
        /// Nothing here initializes this list, so it stays null when the payload has no "data" key;
        /// check it before iterating.
        /// </summary>
        [DataMember(Name="data")]
        public List<UmsParkingOrderResponseData> Data
        {
            get { return this._data; }
            set { this._data = value; }
        }
    }

    /// <summary>
    /// One order record; its property names differ from several of its wire keys.
    /// </summary>
    [DataContract]
    public class UmsParkingOrderResponseData
    {
        private string _syncId; //云平台同步响应ID(必填,长度小于16)
        [DataMember(Name="syncId")]
        public string SyncId
        {
            get { return this._syncId; }
            set { this._syncId = value; }
        }

        private string _appId;// appId
        [DataMember(Name="appId")]
        public string AppId
        {
            get { return this._appId; }
            set { this._appId = value; }
        }

        private string _industryCode;// 行业类型编码(必填)
        [DataMember(Name = "industryCode")]
        public string IndustryCode
        {
            get { return this._industryCode; }
            set { this._industryCode = value; }
        }

        private string _plateNumber;// 车牌号码(必填)
        [DataMember(Name="plateNumber")]
        public string PlateNumber
        {
            get { return this._plateNumber; }
            set { this._plateNumber = value; }
        }

        private string _outTradeNo;// 商家订单号(必填)
        /// <summary>
        /// Serialized under "orderId", not "outTradeNo", so lookups by key must use orderId.
        /// </summary>
        [DataMember(Name="orderId")]
        public string OutTradeNo
        {
            get { return this._outTradeNo; }
            set { this._outTradeNo = value; }
        }

        private string _parkCode;// 停车场编号(必填)
        /// <summary>
        /// ParkCode travels as "parkId".
        /// </summary>
        [DataMember(Name="parkId")]
        public string ParkCode
        {
            get { return this._parkCode; }
            set { this._parkCode = value; }
        }

        private string _parkName;// 停车场名称
        [DataMember(Name="parkName")]
        public string ParkName
        {
            get { return this._parkName; }
            set { this._parkName = value; }
        }

        private string _inTime;// 停车进场时间格式:yyyyMMddHHmmss(必填)
        /// <summary>
        /// Travels as "startTime"; in the yyyyMMddHHmmss format the string is 14 digits long and is
        /// kept as text, not parsed.
        /// </summary>
        [DataMember(Name="startTime")]
        public string InTime
        {
            get { return this._inTime; }
            set { this._inTime = value; }
        }

        private string _outTime;// 停车离场时间格式:yyyyMMddHHmmss
        /// <summary>
        /// Travels as "endTime" in the same 14-digit format.
        /// </summary>
        [DataMember(Name="endTime")]
        public string OutTime
        {
            get { return this._outTime; }
            set { this._outTime = value; }
        }

        private string _orderDate;// 订单生成时间yyyyMMddHHmmss
        [DataMember(Name="orderDate")]
        public string OrderDate
        {
            get { return this._orderDate; }
            set { this._orderDate = value; }
        }

        private int _amount;// 服务金额(必填)
        /// <summary>
        /// Travels as "serviceAmount"; as an int it cannot hold a fractional amount.
        /// </summary>
        [DataMember(Name="serviceAmount")]
        public int Amount
        {
            get { return this._amount; }
            set { this._amount = value; }
        }

        private int _payAmount;// 进场支付金额
        /// <summary>
        /// Kept separately from the service amount under its own "payAmount" key.
        /// </summary>
        [DataMember(Name="payAmount")]
        public int PayAmount
        {
            get { return this._payAmount; }
            set { this._payAmount = value; }
        }

        private string _payCallback;// 代扣回调地址
        [DataMember(Name="payCallback")]
        public string PayCallback
        {
            get { return this._payCallback; }
            set { this._payCallback = value; }
        }
    }
}
