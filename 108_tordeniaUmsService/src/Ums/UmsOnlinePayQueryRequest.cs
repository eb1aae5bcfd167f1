/*
 * A query message for the online-payment gateway, in which every member is a string whose
 * DataMember name fixes the key that the signing and posting code sees. Both constructors preset
 * the transaction type, charset, version and pay-status codes to the same constants. The full
 * constructor also stores the credentials, the formatted shopping time and the order number, and
 * passes the merchant code to the base.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    [DataContract]
    public class UmsOnlinePayQueryRequest : UmsOnlinePayRequestBase
    {
        /// <summary>
        /// BeginTime and EndTime get no value from either constructor, so they stay null until a
        /// caller sets them.
        /// </summary>
        private string _tranType;
        private string _javaCharset;
        private string _version;
        private string _userId;
        private string _pwd;
        private string _payStatus;
        private string _shoppingTime;
        private string _beginTime;
        private string _endTime;
        private string _orderNo;


        [DataMember(Name = "TranType")]
        public string TranType { get { return _tranType; } set { _tranType = value; } }

        [DataMember(Name = "JavaCharset")]
        public string JavaCharset { get { return _javaCharset; } set { _javaCharset = value; } }

        [DataMember(Name = "Version")]
        public string Version { get { return _version; } set { _version = value; } }

        [DataMember(Name = "UserId")]
        public string UserId { get { return _userId; } set { _userId = value; } }

        [DataMember(Name = "Pwd")]
        public string Pwd { get { return _pwd; } set { _pwd = value; } }

        [DataMember(Name = "PayStatus")]
        public string PayStatus { get { return _payStatus; } set { _payStatus = value; } }

        [DataMember(Name = "ShoppingTime")]
        public string ShoppingTime { get { return _shoppingTime; } set { _shoppingTime = value; } }

        [DataMember(Name = "BeginTime")]
        public string BeginTime { get { return _beginTime; } set { _beginTime = value; } }

        [DataMember(Name = "EndTime")]
        public string EndTime { get { return _endTime; } set { _endTime = value; } }

        [DataMember(Name = "OrderNo")]
        public string OrderNo { get { return _orderNo; } set { _orderNo = value; } }

        /// <summary>
        /// These four constants must stay identical to the ones in the full constructor below; the
        /// two sets of assignments are duplicated, not shared.
        /// </summary>
        public UmsOnlinePayQueryRequest()
        {
            TranType = "100";
            JavaCharset = "UTF-8";
            Version = "V60";
            PayStatus = "2";
        }

        public UmsOnlinePayQueryRequest(string merCode, string userId, string pwd, DateTime shoppingTime, string orderNo)
            : base(merCode)
        {
            TranType = "100";
            JavaCharset = "UTF-8";
            Version = "V60";
            PayStatus = "2";
            UserId = userId;
            Pwd = pwd;
            // The DateTime is turned into text once here; after that only the string form is kept.
            ShoppingTime = tordenia.Util.DateUtil.Format(shoppingTime);
            OrderNo = orderNo;
        }
    }

}
