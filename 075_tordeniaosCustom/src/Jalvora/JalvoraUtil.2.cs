using tordenia.os.Util;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Jalvora
{
    public partial class JalvoraUtil
    {
    }
}
