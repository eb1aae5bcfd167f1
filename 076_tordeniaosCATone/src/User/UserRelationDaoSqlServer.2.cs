using System;
using System.Text;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.User
{

#region DBResultSetProcessor成员
#endregion
#region UserRelationDao成员
#endregion
}
