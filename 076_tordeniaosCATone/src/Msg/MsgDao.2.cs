using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Msg
{
}
