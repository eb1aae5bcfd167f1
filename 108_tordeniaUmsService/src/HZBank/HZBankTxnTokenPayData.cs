/*
 * Data contract holding four token strings: type, begin, end and code URL. Each one is exposed
 * through a plain property over its private field, under a serialized key that matches the field
 * name.
 */
using System.Runtime.Serialization;
namespace tordenia.UmsService.HZBank
{
    [DataContract]
    public class HZBankTxnTokenPayData
    {
        private string tokenType;
        private string tokenBegin;
        private string tokenEnd;
        private string tokenCodeURL;

        /// <summary>
        /// No member sets IsRequired or EmitDefaultValue, so missing keys read as null and null
        /// values are still written out.
        /// </summary>
        [DataMember(Name = "tokenType")]
        public string TokenType
        {
            get{return tokenType;}
            set{tokenType = value;}
        }

        [DataMember(Name = "tokenBegin")]
        public string TokenBegin
        {
            get{return tokenBegin;}
            set{tokenBegin = value;}
        }

        [DataMember(Name = "tokenEnd")]
        public string TokenEnd
        {
            get{return tokenEnd;}
            set{tokenEnd = value;}
        }

        [DataMember(Name = "tokenCodeURL")]
        public string TokenCodeURL
        {
            get{return tokenCodeURL;}
            set{tokenCodeURL = value;}
        }
    }
}
