using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// 业务数据报文
    /// </summary>
    [DataContract]
    public class GuoXinData
    {
        private GuoXinZipInfo _dataDescription;
        private string _content;
        private string _contentKey;

        /// <summary>
        /// The description object is created up front, so zipCode "0" is sent by default. Content
        /// and key start as empty strings.
        /// </summary>
        public GuoXinData()
        {
            dataDescription = new GuoXinZipInfo();
            content = "";
            contentKey = "";
        }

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
