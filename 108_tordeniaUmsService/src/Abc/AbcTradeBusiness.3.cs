/*
 * Defines the data contracts for payment query replies. The base response carries a result code
 * and a description, and a new instance starts with the success pair. The derived response adds
 * the car number and the payment details. Every member is a string, and most members are required
 * when a DataContractSerializer reads them.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using tordenia.Util;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Abc
{
    [Serializable]
    [DataContract]
    public class AbcResponse
    {
        /// <summary>
        /// Any response built without further setup reads as success, so code that reports a
        /// failure must overwrite both fields.
        /// </summary>
        public AbcResponse()
        { 
            resultCode = "0000";
            resultDes = "success";
        }

        [DataMember(IsRequired = true)]
        public string resultCode { get; set; }

        [DataMember(IsRequired = true)]
        public string resultDes { get; set; }
    }

    [Serializable]
    [DataContract]
    public class AbcPayQueryResultResponse : AbcResponse
    {
        [DataMember(IsRequired = true)]
        public string carNo { get; set; }
        [DataMember(IsRequired = true)]
        public string payType { get; set; }
        [DataMember(IsRequired = true)]
        public string payTime { get; set; }
        [DataMember(IsRequired = true)]
        public string payTotal { get; set; }
        [DataMember(IsRequired = true)]
        public string payAmt { get; set; }
        /// <summary>
        /// The coin and free amounts are optional, so they may be missing from a reply and left
        /// null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string payCoin { get; set; }
        [DataMember(IsRequired = false)]
        public string payFree { get; set; }
    }
}
