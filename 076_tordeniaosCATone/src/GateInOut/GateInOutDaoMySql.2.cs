using Newtonsoft.Json;

namespace tordenia.os.CATone.GateInOut
{
}
