/*
 * Counts of route paths, from ZeroPath, meaning no route, up to ThreePath.
 */
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.Berth
{
    public enum PathTypeEnum
    {
        /// <summary>
        /// 无路线
        /// </summary>
        ZeroPath = 0,
        OnePath = 1,
        TwoPath = 2,
        ThreePath = 3
    }
}
