using System.Collections.Generic;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 提示信息配置
    /// </summary>
    [DataContract]
    public class TempMsgConfigModel : ResultData
    {
        #region 属性
        /// <summary>
        /// 模板编号
        /// </summary>
        [DataMember]
        public int TempID { get; set; }
        /// <summary>
        /// 提示信息类型
        /// </summary>
        [DataMember]
        public int MsgType { get; set; }
        /// <summary>
        /// 第三方平台
        /// </summary>
        [DataMember]
        public int PlatformType { get; set; }
        /// <summary>
        /// 第三方平台模板编号
        /// </summary>
        [DataMember]
        public string PlatformTempID { get; set; }
        /// <summary>
        /// 模板名称
        /// </summary>
        [DataMember]
        public string MsgName { get; set; }
        /// <summary>
        /// 字段列表
        /// </summary>
        [DataMember]
        public List<TempMsgFieldModel> Fields { get; set; }
        #endregion
    }
}
