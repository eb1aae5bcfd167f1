using Newtonsoft.Json;
using tordenia.os.Util;
using tordenia.os.Custom.CyveLia.User;
using tordenia.os.Custom.CyveLia.Deal;

namespace tordenia.os.Custom.CyveLia
{
    //业务
    public partial class CyveLiaBusiness : CyveLiaService
    {
    }
}
