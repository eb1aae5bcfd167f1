using System;
using System.Collections.Generic;

namespace tordenia.os.Custom.PELDEDEX
{
    //--------------------------带data的response-------------

    /// <summary>
    /// 记录集
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ResponseUploadResult : ResponseBase
    {
        /// <summary>
        /// 响应编码
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "respondFor", IsRequired = true, EmitDefaultValue = true)]
        public string respondFor { get; set; }

        /// <summary>
        /// 失败记录ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "failRecordIds", IsRequired = false, EmitDefaultValue = true)]
        public List<string> failRecordIds { get; set; }

    }
}
