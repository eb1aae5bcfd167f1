using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// 获取号牌来源结果
    /// </summary>
    [Serializable]
    [DataContract]
    public class GetSourceCodeResult
    {
        /// <summary>
        /// 号牌来源对象
        /// </summary>
        [DataMember(Name = "source")]
        public List<BasicCodeModel> Source { get; set; }
    }
}
