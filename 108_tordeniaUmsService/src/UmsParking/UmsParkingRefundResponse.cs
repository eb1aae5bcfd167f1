/*
 * Refund reply for the parking channel. orderId and upRefundId are bound both at the top level and
 * inside a nested data object under the same JSON names. A reply carrying them in either place
 * therefore deserializes, and the unused copy stays null.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [Serializable]
    [DataContract]
    public class UmsParkingRefundResponse : UmsParkingResponse
    {
        private String _orderId;
        private String _upRefundId;
        private UmsParkingRefundResponseData _data;

        [DataMember(Name = "orderId")]
        public String OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        [DataMember(Name = "upRefundId")]
        public String UpRefundId
        {
            get { return _upRefundId; }
            set { _upRefundId = value; }
        }

        [DataMember(Name = "data")]
        public UmsParkingRefundResponseData Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }

    /// <summary>
    /// Nested payload of the refund reply; its two members mirror the top-level ones by name, and
    /// neither type copies values between the two.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingRefundResponseData 
    {
        private String _orderId;
        private String _upRefundId;

        [DataMember(Name = "orderId")]
        public String OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        [DataMember(Name = "upRefundId")]
        public String UpRefundId
        {
            get { return _upRefundId; }
            set { _upRefundId = value; }
        }
    }
}
