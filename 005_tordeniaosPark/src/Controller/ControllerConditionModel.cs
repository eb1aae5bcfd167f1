/*
 * Carries filter values for controller queries: status text, a start-date range, an upload status
 * and a logical-delete flag, added to the fields inherited from ControllerBase. DataContract and
 * DataMember let it be serialized for service calls.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Common;

namespace tordenia.os.Park.Controller
{
    [DataContract]
    public class ControllerConditionModel : ControllerBase
    {
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public string Statuses { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember]
        public DateTime StartDateStart { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [DataMember]
        public DateTime StartDateEnd { get; set; }
        /// <summary>
        /// 上传状态
        /// </summary>
        [DataMember]
        public int UploadStatus { get; set; }
        /// <summary>
        /// 逻辑删除
        /// </summary>
        [DataMember]
        public bool LogicalDelete { get; set; }
    }
}
