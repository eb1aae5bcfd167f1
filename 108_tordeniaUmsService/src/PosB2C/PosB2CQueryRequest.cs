/*
 * Status-query request. It adds merchantOrderId and originalOrderId to the members it inherits
 * from PosB2CRequest, and each wire name matches its property.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosB2C {
    /**
    * 交易状态查询
    */
    [DataContract]
    public class PosB2CQueryRequest : PosB2CRequest
    {
       
        /// <summary>
        ///内部参考号
        /// </summary>
        [DataMember(Name = "merchantOrderId")]
        public string MerchantOrderId {
            get;
            set;
        }

        /// <summary>
        /// 外部参考号
        /// </summary>
        [DataMember(Name = "originalOrderId")]
        public string OriginalOrderId {
            get;
            set;
        }

    }

}
