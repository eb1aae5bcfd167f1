using tordenia.os.Util;

namespace tordenia.os.Custom.Telnotec
{
    /// <summary>
    /// Plain interface, not a WCF contract. The target URL is passed on each call.
    /// </summary>
    public interface TelnotecService
    {
        /// <summary>
        /// POSTs req to url and wraps the reply in TelnotecResult.
        /// </summary>
        TelnotecResult PostData(string url, TelnotecRequest req);
    }
}
