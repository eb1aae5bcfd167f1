/*
 * Measures text in bytes under the system default encoding. It inserts a space so that each
 * multi-byte character starts at an even byte offset, and it can cut the text off at maxLen bytes.
 */
using System.Text;
using NORLALIX.BLL;

namespace NORLALIX.Business
{
    public static class ControllerUtil
    {
        public static string FixLedText(string text, int maxLen = 0)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            string s2 = null;
            int count = 0;
            int len = 0;
            foreach (char cs in text)
            {
                int clen = System.Text.Encoding.Default.GetByteCount(cs.ToString());
                if (clen == 1)
                {
                    count++;
                }
                else
                {
                    // count is reset only when a space is inserted, so it counts single-byte
                    // characters since the last pad. For example, if a two-byte character follows
                    // "A", count is 1, a space goes in, and the result takes four bytes.
                    if (count % 2 == 1)
                    {
                        s2 += " ";
                        len++;
                        count = 0;
                        if (maxLen > 0 && len >= maxLen)
                            break;
                    }
                }
                s2 += cs;
                len += clen;
                if (maxLen > 0 && len >= maxLen)
                    break;
            }
            return s2;
        }
    }
}
