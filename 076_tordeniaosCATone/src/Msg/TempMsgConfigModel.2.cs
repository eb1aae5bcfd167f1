using System.Collections.Generic;
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 公众号、小程序消息模板配置
    /// </summary>
    [DataContract]
    public class TempMsgConfigModel : ResultData
    {
        /// <summary>
        /// 消息模板ID
        /// </summary>
        [DataMember]
        public int TempID { get; set; }

        /// <summary>
        /// 消息类型：0=公众号，1=小程序
        /// </summary>
        [DataMember]
        public int MsgType { get; set; }

        /// <summary>
        /// 平台类型：100=微信
        /// </summary>
        [DataMember]
        public int PlatformType { get; set; }

        /// <summary>
        /// 模板ID
        /// </summary>
        [DataMember]
        public string PlatformTempID { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        [DataMember]
        public string MsgName { get; set; }

        /// <summary>
        /// 子字段列表
        /// </summary>
        [DataMember]
        public List<TempMsgFieldModel> Fields { get; set; }
    }
}
