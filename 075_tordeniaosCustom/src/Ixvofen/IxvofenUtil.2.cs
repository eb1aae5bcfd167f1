using System;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Ixvofen
{
    public partial class IxvofenUtil
    {
    }
}
