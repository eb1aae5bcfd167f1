// Written for the build: the small conversions the cash page hands to the cloud calls: an MD5 nonce and times as
// Unix seconds.
namespace TordeNia.Touch.Common
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public static class CgvUtil
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>Lower-case hex MD5 of the UTF-8 text.</summary>
        public static string GetMd5String(string text)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                var sb = new StringBuilder();
                foreach (var b in hash) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>Local time as Unix seconds.</summary>
        public static long datetimetoint(DateTime time)
        {
            return (long)(time.ToUniversalTime() - Epoch).TotalSeconds;
        }

        /// <summary>The time the stay's free-leave count starts from, as Unix seconds (the entry time; no car type moves it).</summary>
        public static long intOutTime(DateTime enterTime, int carType)
        {
            return datetimetoint(enterTime);
        }
    }
}
