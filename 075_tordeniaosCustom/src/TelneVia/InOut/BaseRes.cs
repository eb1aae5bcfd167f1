/*
 * Base result type holding a shake flag and a result message, serialized under the names shakeFlag
 * and resultMessage.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.TelneVia.InOut
{
    /// <summary>
    /// 返回结果基类
    /// </summary>
    [DataContract]
    public class BaseRes
    {
        /// <summary>
        /// 保持唯一字段 每次都相同
        /// </summary>
        [DataMember(Name = "shakeFlag")]
        public string ShakeFlag
        {
            set;
            get;
        }
        /// <summary>
        /// 返回结果信息描述
        /// </summary>
        [DataMember(Name = "resultMessage")]
        public string ResultMessag { get; set; }

        /// <summary>
        /// This is the only constructor, so every derived type must pass both values on.
        /// </summary>
        public BaseRes(string shakeFlag, string resultMessag)
        {
            this.ShakeFlag = shakeFlag;
            ResultMessag = resultMessag;
        }
    }
}
