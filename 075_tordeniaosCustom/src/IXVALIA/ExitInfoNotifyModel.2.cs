using tordenia.os.Pub.Sync;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.IXVALIA
{
    /// <summary>
    /// The JSON names keep the PascalCase keys the notifier sends.
    /// </summary>
    public partial class ExitInfoNotifyModel
    {
    }
}
