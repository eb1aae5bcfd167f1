/*
 * Extends UmsSzNoPswPayResponseBase with a single field, CustId, serialized under the same key
 * name.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsSz
{
    [DataContract]
    public class UmsSzNoPswPayPreQueryResponse : UmsSzNoPswPayResponseBase
    {
        /// <summary>
        /// 客户号
        /// </summary>
        [DataMember(Name = "CustId")]
        public string CustId { get; set; }
    }
}
