using System;

namespace tordenia.os.CATone.Log
{
}
