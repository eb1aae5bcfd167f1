/*
 * Adds a required token member to ResponseBase; IsRequired makes DataContract deserialization fail
 * when the input has no token key.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.BELMEVO
{
    [DataContract]
    public class ResponsePagingUpdatedInfo:ResponseBase
    {
        #region response data
        private string _token;
        [DataMember(Name = "token", IsRequired = true,EmitDefaultValue =true)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        #endregion
    }
}
