using tordenia.os.Util;
using System.Runtime.Serialization;
using tordenia.os.Park;

namespace tordenia.os.Park
{
    public partial class CalreRioGateRecordRequestModel
    {
    }
}
