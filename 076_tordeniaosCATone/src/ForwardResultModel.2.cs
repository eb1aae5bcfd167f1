using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone
{
    /// <summary>
    /// Marked as a data contract so only members tagged DataMember, here Result, are serialised.
    /// </summary>
    [DataContract]
    public class ForwardResultModel : ResultData
    {
        private string _result;

        [DataMember]
        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// The parameterless constructor leaves Result null.
        /// </summary>
        public ForwardResultModel()
        {

        }

        public ForwardResultModel(string result)
        {
            this.Result = result;
        }
    }
}
