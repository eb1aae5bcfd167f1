using System.Collections.Generic;

namespace tordenia.os.CATone.Comments
{
}
