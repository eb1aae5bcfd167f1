using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone
{
    /// <summary>
    /// Adds a free-text Result message to ResultData.
    /// </summary>
    [DataContract]
    public class ForwardResultModel : ResultData
    {
        public ForwardResultModel()
        {
        }

        public ForwardResultModel(string result)
        {
            this.Result = result;
        }
        /// <summary>
        /// 返回的信息详情
        /// </summary>
        [DataMember]
        public string Result { get; set; }

    }
}
