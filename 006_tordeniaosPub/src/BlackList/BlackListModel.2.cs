using System;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.BlackList
{
    public partial class BlackListModel : BlackListBase
    {
    }
}
