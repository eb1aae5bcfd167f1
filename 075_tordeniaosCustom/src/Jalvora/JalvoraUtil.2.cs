using tordenia.os.Util;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Jalvora
{
    [DataContract]
    public class JalvoraUtil
    {
        public static int GetPlateColorCode(string color)
        {
            // Null, empty or whitespace gives 0, the same as an unknown colour.
            if (string.IsNullOrWhiteSpace(color)) return 0;
            else if (color.Contains("蓝")) return 1;
            else if (color.Contains("黄")) return 3;
            else if (color.Contains("白")) return 2;
            else if (color.Contains("黑")) return 0;
            else if (color.Contains("绿")) return 0;
            else return 0;
        }
    }
}
