using tordenia.os.Util;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// Members the RalraVia upload calls and tordenia.os.Util's ObjectFactory lacks (written from its callers; C#
    /// extension members, so the calls stand as written).
    /// </summary>
    public static class RalraViaMembers
    {
        private static int requestSn = 0;
        private static readonly object requestSnLock = new object();

        extension(ObjectFactory)
        {
            /// <summary>
            /// A request serial number unique in the process: today's short date and a 7-digit counter that wraps after
            /// 9999999 (the rule 108's bank trade utilities hold for theirs).
            /// </summary>
            public static string GenerateRequestSn()
            {
                lock (requestSnLock)
                {
                    if (requestSn == 9999999)
                    {
                        requestSn = 0;
                    }
                    requestSn++;
                    return DateUtil.GetCurrentShortDate() + requestSn.ToString().PadLeft(7, '0');
                }
            }
        }
    }
}
