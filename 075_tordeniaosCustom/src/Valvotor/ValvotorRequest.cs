/*
 * Request envelope with camelCase JSON names carrying a service code, ciphertext and signature;
 * Sign is left out of the output while it is null, and the constructor presets the service code
 * from ValvotorConfig.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valvotor {
    /// <summary>
    /// 交管请求
    /// </summary>
    [DataContract]
    public class ValvotorRequest {
        /// <summary>
        /// 系统服务码
        /// </summary>
        [DataMember(Name = "sysServiceCode")]
        public string SysServiceCode { get; set; }
        /// <summary>
        /// 密文
        /// </summary>
        [DataMember(Name = "cipherText")]
        public string CipherText { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "sign", EmitDefaultValue = false)]
        public string Sign { get; set; }

        public ValvotorRequest() {
            // Every new request starts with the configured service code, so callers only need to
            // fill CipherText and Sign.
            SysServiceCode = ValvotorConfig.SysServiceCode;
        }
    }
}
