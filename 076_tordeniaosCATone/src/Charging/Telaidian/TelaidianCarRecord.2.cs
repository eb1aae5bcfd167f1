using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Charging.Telaidian
{
    public partial class TelaidianCarRecord
    {
    }
}
