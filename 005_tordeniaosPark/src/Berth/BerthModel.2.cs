using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Berth
{
    public partial class BerthModel : BerthBase
    {
    }
}
