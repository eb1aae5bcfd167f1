/*
 * Request envelope that holds an open id, a timestamp, a signature and a data string, serialized
 * under lower-case DataMember names.
 */
using System;
using System.Runtime.Serialization;
using tordenia.Util;
using Newtonsoft.Json;

namespace tordenia.UmsService.Cmb
{
    [Serializable]
    [DataContract]
    public class CmbPayRequest
    {
        private string _openId;
        private string _timeStamp;
        private string _sign;
        private string _data;

        [DataMember(Name = "open_id")]
        public string OpenId { get => _openId; set => _openId = value; }

        [DataMember(Name = "timestamp")]
        public string TimeStamp { get => _timeStamp; set => _timeStamp = value; }

        [DataMember(Name = "sign")]
        public string Sign { get => _sign; set => _sign = value; }

        [DataMember(Name = "data")]
        public string Data { get => _data; set => _data = value; }

        /// <summary>
        /// Takes the timestamp once, from DateUtil.GetTimestamp(DateTime.Now), when the object is
        /// built, so an instance created well before it is sent carries that earlier time. Sign and
        /// Data are left for the caller to fill.
        /// </summary>
        public CmbPayRequest()
        {
            this.TimeStamp = Convert.ToString(DateUtil.GetTimestamp(DateTime.Now));
        }
    }
}
