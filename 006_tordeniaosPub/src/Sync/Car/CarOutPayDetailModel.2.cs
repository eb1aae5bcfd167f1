using System.Runtime.Serialization;

namespace tordenia.os.Pub.Sync.Car
{
    public partial class CarOutPayDetailModel
    {
    }
}
