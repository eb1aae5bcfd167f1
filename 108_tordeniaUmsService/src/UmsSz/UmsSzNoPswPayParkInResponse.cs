/*
 * Entry reply for this no-password payment flow; it adds only a CustId member to the base
 * response.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 银联停车场入场应答
    /// </summary>
    [DataContract]
    public class UmsSzNoPswPayParkInResponse : UmsSzNoPswPayResponseBase
    {
        #region Member
        /// <summary>
        /// Filled by deserialization from the CustId key; it stays null when the reply omits that
        /// key.
        /// </summary>
        private string _custId;

        /// <summary>
        /// 会员号码
        /// </summary>
        [DataMember(Name = "CustId")]
        public string CustId { get { return _custId; } set { _custId = value; } }
        #endregion

        #region Constructor
        public UmsSzNoPswPayParkInResponse()
        {
        }
        #endregion
    }
}
