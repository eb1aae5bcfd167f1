/*
 * Defines the response types for UMS no-password parking payments. The park-in response adds the
 * customer id, and the payment response has a constructor that sets both the error code and the
 * message.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.UmsSz
{
    [DataContract]
    public class UmsSzNoPswPayParkInResponse : UmsSzNoPswPayResponseBase
    {
        /// <summary>
        /// 用户ID/open_id
        /// </summary>
        [DataMember(Name = "CustId")]
        public string CustId
        {
            get;
            set;
        }

        public UmsSzNoPswPayParkInResponse()
        {
        }
    }

    [DataContract]
    public class UmsSzNoPswPayResponse : UmsSzNoPswPayResponseBase
    {
        public UmsSzNoPswPayResponse()
        {
        }

        /// <summary>
        /// Used to build a complete reply, success or error, in one step, with ErrCode and ErrMsg
        /// taken from the base type.
        /// </summary>
        public UmsSzNoPswPayResponse(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }
    }
}
