using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.Card
{
    public partial class CardBase : ResultData 
    {
    }
}
