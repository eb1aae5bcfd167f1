/*
 * Holds a reservation query reply, which adds only a CustId value to the fields of
 * UmsSzNoPswPayResponseBase.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 预约查询应答
    /// </summary>
    [DataContract]
    public class UmsSzNoPswPayPreQueryResponse : UmsSzNoPswPayResponseBase
    {
        //预约信息
        private string custId;

        /// <summary>
        /// 预约信息
        /// </summary>
        [DataMember(Name = "CustId")]
        public string CustId
        {
            // CustId stays null when the reply has no CustId member.
            get { return this.custId; }
            set { this.custId = value; }
        }
    }
}
