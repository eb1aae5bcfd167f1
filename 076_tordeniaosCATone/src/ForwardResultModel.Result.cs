/*
 * Adds a serialisable Result string to ForwardResultModel, a plain get and set over one backing
 * field.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone
{
    public partial class ForwardResultModel : ResultData
    {
        private string _result;

        [DataMember]
        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }
    }
}
