/*
 * Creates and checks MD5 signatures over the text "key|data" with SecurityUtil.Md5Hash;
 * ValidateSign recomputes the hash and compares it with the supplied sign through FixedTimeEquals.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.SHHQV2
{
    public class LORRADORUtil
    {
        public static string GenerateSign(string key, string data)
        {
            return SecurityUtil.Md5Hash(string.Format("{0}|{1}", key, data));
        }

        public static bool ValidateSign(string key, string data, string sign)
        {
            string s = SecurityUtil.Md5Hash(string.Format("{0}|{1}", key, data));
            return FixedTimeEquals(s, sign);
        }

        private static bool FixedTimeEquals(string expected, string actual)
        {
            if (expected == null || actual == null)
            {
                return expected == actual;
            }
            // The length difference seeds diff, and the loop visits every character of expected
            // without stopping early, padding a shorter actual with '\0'; the match is
            // case-sensitive.
            int diff = expected.Length ^ actual.Length;
            for (int i = 0; i < expected.Length; i++)
            {
                char other = i < actual.Length ? actual[i] : '\0';
                diff |= expected[i] ^ other;
            }
            return diff == 0;
        }
    }
}
