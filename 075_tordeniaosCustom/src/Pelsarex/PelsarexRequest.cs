/*
 * A request envelope whose constructor fills in the configured access ID and the current local
 * time as yyyy-MM-dd HH:mm:ss. Cipher and Sign are left unset for the caller. Because they have no
 * EmitDefaultValue setting, they serialize as null until assigned.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Pelsarex
{
    [DataContract]
    public class PelsarexRequest
    {
        private string _accessId;
        private string _cipher; //传STD作为该字段值
        private string _sign;  //由服务端生成，客户端参数都为空；
        private string _timestamp; //必须比服务器提前3秒;

        /// <summary>
        /// 接入系统ID
        /// </summary>
        [DataMember(Name = "accessId")]
        public string AccessId { get => _accessId; set => _accessId = value; }

        /// <summary>
        /// 请求密文（If  signType=HMAC,该字段值为"STD"）
        /// </summary>
        [DataMember(Name = "cipher")]
        public string Cipher { get => _cipher; set => _cipher = value; }

        /// <summary>
        /// 签名值
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get => _sign; set => _sign = value; }

        /// <summary>
        /// 发生请求时间
        /// </summary>
        [DataMember(Name = "timestamp")]
        public string Timestamp { get => _timestamp; set => _timestamp = value; }


        public PelsarexRequest()
        {
            AccessId = PelsarexConfig.AccessID;
            // The timestamp is fixed when the object is constructed, so a request built well
            // before it is sent carries an older time.
            Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
