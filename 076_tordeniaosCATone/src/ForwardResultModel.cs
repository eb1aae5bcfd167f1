/*
 * Result wrapper whose second constructor sets the inherited Result field from the given text.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone
{
    [DataContract]
    public partial class ForwardResultModel : ResultData
    {
        public ForwardResultModel()
        {
        }

        public ForwardResultModel(string result)
        {
            this.Result = result;
        }

    }
}
