/*
 * Reuses every POS C2B callback field under a separate type name; its constructor only chains to
 * the base.
 */
using System.Runtime.Serialization;
using tordenia.UmsService.PosC2B;
using System.Runtime.Serialization.Json;
using tordenia.Util;

namespace tordenia.UmsService.Ums
{
    [DataContract]
    public class MopC2BCallbackRequest: PosC2BCallbackRequest
    {
        public MopC2BCallbackRequest()
            : base()
        {
                
        }
    }
}
