using System;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.TotalInfo
{
}
