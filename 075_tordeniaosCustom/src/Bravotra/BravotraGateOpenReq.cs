/*
 * An empty request type: it has only a parameterless constructor and holds no data.
 */
using tordenia.os.Custom.Bravotra;
using tordenia.os.Util;

namespace tordenia.os.Custom.Bravotra
{
    public class BravotraGateOpenReq
    {
        public BravotraGateOpenReq()
        {
            
        }
    }
}
