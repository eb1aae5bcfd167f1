/*
 * Adds a timestamp from DateUtil.CreateTimestamp, taken at construction, to parking requests. The
 * KnownType attributes let a contract serializer accept UmsParkingInRequest, UmsParkingPayRequest
 * or UmsParkingRefundRequest wherever this type is declared.
 */
using tordenia.UmsService;
using tordenia.Util;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(UmsParkingInRequest))]
    [KnownType(typeof(UmsParkingPayRequest))]
    [KnownType(typeof(UmsParkingRefundRequest))]
    public class UmsParkingPostRequest : UmsParkingRequest
    {
        private long _timestamp;

        public UmsParkingPostRequest()
        {
            // The timestamp is fixed when the object is built, not when it is sent, so a request
            // that is kept and sent later still carries its construction time.
            this.Timestamp = DateUtil.CreateTimestamp();
        }

        public UmsParkingPostRequest(string appId)
            : base(appId)
        {
            this.Timestamp = DateUtil.CreateTimestamp();
            this.AppId = appId;
        }

        /// <summary>
        /// 时间戳
        /// </summary>
        [DataMember(Name = "timestamp")]
        public long Timestamp
        {
            set
            {
                this._timestamp = value;
            }
            get
            {
                return this._timestamp;
            }
        }
    }
}
