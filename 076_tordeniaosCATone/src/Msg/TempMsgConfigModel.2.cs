using System.Collections.Generic;
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.CATone.Msg
{
}
