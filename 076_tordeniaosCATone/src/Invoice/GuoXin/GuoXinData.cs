/*
 * Data contract for the business payload of a message: a compression description, the content
 * string and its key, each mapped to a lowercase member name. It only holds state; the content and
 * key are carried exactly as assigned and are not produced or checked here.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// 业务数据报文
    /// </summary>
    [DataContract]
    public partial class GuoXinData
    {
        private GuoXinZipInfo _dataDescription;
        private string _content;
        private string _contentKey;

        [DataMember(Name = "dataDescription")]
        public GuoXinZipInfo dataDescription
        {
            get { return _dataDescription; }
            set { _dataDescription = value; }
        }

        [DataMember(Name = "content")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        [DataMember(Name = "contentKey")]
        public string contentKey
        {
            get { return _contentKey; }
            set { _contentKey = value; }
        }
    }
}
