/*
 * Extends the shared B2C request with a transaction code and an integer QrcodeType. Both
 * constructors fix the code to "PAY103", and QrcodeType stays 0 unless the five-argument
 * constructor supplies it.
 */
using System.Runtime.Serialization;
using System.Diagnostics.Contracts;

using Newtonsoft.Json;
using tordenia.Util;
using System.Runtime.Serialization.Json;

namespace tordenia.UmsService.Ccb
{
    [DataContract]
    public class CcbB2CVoidPaymentRequest : CcbB2CRequest
    {
        private string _txCode;
        private int _qrcodeType;

        [DataMember(Name = "TXCODE")]
        public string TxCode { get => _txCode; set => _txCode = value; }

        [DataMember(Name = "QRCODETYPE")]
        public int QrcodeType { get => _qrcodeType; set => _qrcodeType = value; }

        public CcbB2CVoidPaymentRequest()
        {
            this.TxCode = "PAY103";
        }

        /// <summary>
        /// The base constructor it calls chains to the parameterless base one, so MerFlag is "1" on
        /// this path too.
        /// </summary>
        public CcbB2CVoidPaymentRequest(string merChantId, string posId, string branchId, string orderId, int qrcodeType):base(merChantId,posId,branchId,orderId)
        {
            this.TxCode = "PAY103";
            this.QrcodeType = qrcodeType;
        }
    }
}
