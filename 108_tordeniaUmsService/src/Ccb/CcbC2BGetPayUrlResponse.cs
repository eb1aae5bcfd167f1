/*
 * Adds the PAYURL field returned when a Ccb C2B pay URL is requested. The status string given to
 * the constructor goes unchanged to the CcbC2BResponse base.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb {
    [DataContract]
    public class CcbC2BGetPayUrlResponse : CcbC2BResponse {
        #region Fields

        /// <summary>
        /// 返回申请支付URL
        /// </summary>
        private string payUrl;
        [DataMember(Name = "PAYURL")]
        public string PayUrl {
            get { return this.payUrl; }
            set { this.payUrl = value; }
        }
        #endregion Fields

        #region Ctor

        public CcbC2BGetPayUrlResponse(string success) : base(success) {
        }
        #endregion Ctor
    }
}
