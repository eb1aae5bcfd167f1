using System.Runtime.Serialization;

namespace tordenia.os.Custom.Pelsarex
{
    [DataContract]
    public class PelsarexPhotoRequest
    {

        private string accessId;
        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "accessId")]
        public string AccessId
        {
            get { return accessId; }
            set { accessId = value; }
        }
        /// <summary>
        /// Every new instance reads AccessId from PelsarexConfig, so config changes apply only to
        /// requests built afterwards.
        /// </summary>
        public PelsarexPhotoRequest()
        {
            this.AccessId = PelsarexConfig.AccessID;
        }
    }
}
