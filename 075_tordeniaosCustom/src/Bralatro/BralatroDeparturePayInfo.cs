/*
 * An empty result type; it adds nothing beyond what ResultData carries.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Bralatro
{
    [DataContract]
    public class BralatroDeparturePayInfo:ResultData
    {
        
    }
}
