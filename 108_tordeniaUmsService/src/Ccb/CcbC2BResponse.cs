/*
 * Base CCB C2B reply holding only the SUCCESS flag as text, with KnownType entries for the QR-code
 * and pay-URL subtypes.
 */
namespace tordenia.UmsService.Ccb
{
    using System;
    using System.Runtime.Serialization;

    [Serializable, DataContract, KnownType(typeof(CcbC2BGetQrUrlResponse)), KnownType(typeof(CcbC2BGetPayUrlResponse))]
    public class CcbC2BResponse
    {
        private string success;

        /// <summary>
        /// DataContractSerializer creates instances without running constructors, so this
        /// constructor only serves code that builds replies itself.
        /// </summary>
        public CcbC2BResponse(string success)
        {
            this.Success = success;
        }

        [DataMember(Name="SUCCESS")]
        public string Success
        {
            get { return this.success; }
            set { this.success = value; }
        }
    }
}
