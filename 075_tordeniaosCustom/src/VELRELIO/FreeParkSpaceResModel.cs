/*
 * Describes the free-parking-space reply as a code and a description. It is bound through
 * DataContract, so only the two DataMember properties are serialized, under the lowercase names
 * 'code' and 'description'.
 */
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.VELRELIO
{
    [DataContract]
    public class FreeParkSpaceResModel
    {
        private string _Code;
        /// <summary>
        /// 编号
        /// </summary>
        [DataMember(Name = "code")]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        private string _Description;
        /// <summary>
        /// 数据
        /// </summary>
        [DataMember(Name = "description")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
