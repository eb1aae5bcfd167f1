using tordenia.os.Util;

namespace tordenia.os.CATone.DogInfo
{
}
