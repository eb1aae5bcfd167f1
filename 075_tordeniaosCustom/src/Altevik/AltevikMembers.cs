using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.Altevik
{
    /// <summary>
    /// A member the Altevik picture upload calls in another form than it stands (written for the build: PicData calls
    /// date.GetTimestampMs(), 011's DateUtil holds it as the static GetTimestampMs(date)).
    /// </summary>
    public static class AltevikMembers
    {
        extension(DateTime date)
        {
            public long GetTimestampMs()
            {
                return DateUtil.GetTimestampMs(date);
            }
        }
    }
}
