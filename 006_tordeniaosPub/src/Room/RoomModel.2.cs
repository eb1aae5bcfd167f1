using System.Runtime.Serialization;
using tordenia.os.Util;

namespace  tordenia.os.Pub.Room{
    public partial class RoomModel : UptownStructModel
    {
    }
}
