using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Park;

namespace tordenia.os.CATone.IntercomRecord
{
    public partial class IntercomRequestModel : ResultData
    {
    }
}
