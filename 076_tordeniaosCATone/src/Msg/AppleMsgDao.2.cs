using System.Collections.Generic;

using tordenia.os.Common;

namespace tordenia.os.CATone.Msg
{
}
