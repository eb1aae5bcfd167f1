using tordenia.os.Common;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.IntercomRecord
{
    public partial class IntercomRecordModel : IntercomRequestModel
    {

    }

}
