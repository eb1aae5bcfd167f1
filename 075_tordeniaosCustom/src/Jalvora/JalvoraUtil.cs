/*
 * Maps a plate colour description to a numeric code by looking for colour characters in the text.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using tordenia.os.Util;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;

namespace tordenia.os.Custom.Jalvora
{
    [DataContract]
    public class JalvoraUtil
    {
        public static int GetPlateColorCode(string color)
        {
            if (string.IsNullOrWhiteSpace(color))
                return 0;

            // Checks run in order and the first match wins, so "黄绿" gives 3. Blue gives 1 and
            // white gives 2, while black, green, blank or unmatched text give 0.
            if(color.Contains("蓝"))
                return 1;
            else if (color.Contains("黄"))
                return 3;
            else if (color.Contains("白"))
                return 2;
            else if (color.Contains("黑"))
                return 0;
            else if (color.Contains("绿"))
                return 0;

            return 0;
        }
    }
}
