/*
 * Data body asking for the entry or exit image of one parking record, with type holding
 * OtherInImage or OtherOutImage.
 */
using RestSharp.Serializers;
using RestSharp.Validation;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.VELRELIO
{
    /// <summary>
    /// 星智协议-出入场图片请求数据体	
    /// </summary>
    [Serializable]
    [DataContract]
    public class DataInOutImageRequest : DataBody
    {
        /// <summary>
        /// Starts all three required strings empty so an unset member is sent as an empty string,
        /// not null.
        /// </summary>
        public DataInOutImageRequest() : base()
        {
            parkId = "";
            type = "";
            recordId = "";
        }
        /// <summary>
        /// 停车场编码	 
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string parkId { get; set; }
        /// <summary>
        /// 记录编码
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }
        /// <summary>
        /// 图片类型：
        ///入场图片：OtherInImage
        ///出场图片：OtherOutImage
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string type { get; set; }
    }
}
