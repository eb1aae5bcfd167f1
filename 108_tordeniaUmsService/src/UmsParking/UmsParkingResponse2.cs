/*
 * Common reply shape for the parking interface. A result code is read and written as resultCode
 * and a message as message, exposed in code as ErrCode and ErrMsg. The KnownType list names seven
 * response types the data-contract serializer may meet in place of this type. The two-argument
 * constructor fills both fields at once; the parameterless one leaves them null.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.UmsService.UmsParking
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(UmsParkingRealtimeStatusQueryResponse))]
    [KnownType(typeof(UmsParkingInResponse))]
    [KnownType(typeof(UmsParkingOutResponse))]
    [KnownType(typeof(UmsParkingPayPreQueryResponse))]
    [KnownType(typeof(UmsParkingPayResponse))]
    [KnownType(typeof(UmsParkingRefundResponse))]
    [KnownType(typeof(UmsParkingRefundNotifyResponse))]
    public class UmsParkingResponse2
    {
        private string _errCode;
        [DataMember(Name = "resultCode")]
        public string ErrCode
        {
            get { return this._errCode; }
            set { this._errCode = value; }
        }

        private string _errMsg;
        [DataMember(Name = "message")]
        public string ErrMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }

        public UmsParkingResponse2()
        { }

        public UmsParkingResponse2(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }
    }
}
