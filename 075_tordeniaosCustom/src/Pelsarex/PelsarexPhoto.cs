using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.Custom.Pelsarex
{
    /// <summary>
    /// Photo inherits Cipher and Sign from PelsarexRequest, so the photo object itself is the body
    /// that gets posted.
    /// </summary>
    [DataContract]
    public class PelsarexPhoto: PelsarexRequest
    {
        #region 私有成员变量
        private string photo;
        #endregion

        #region 公共属性
        // 必填
        // 文件名
        [DataMember(Name = "photo")]
        public string Photo {
            get { return photo; }
            set { photo = value; }
        }
        #endregion
    }
}
