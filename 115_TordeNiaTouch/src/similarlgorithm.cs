/*
 * Scores how alike two strings are, ignoring case, as a whole-number percentage derived from their
 * Levenshtein edit distance.
 */
using System;
using System.Linq;

namespace TordeNia.Touch
{
    public class similarlgorithm
    {
        /// <summary>   
        /// 字符串相似度算法-编辑距离法   
        /// </summary>   
        /// <param name="str1"></param>   
        /// <param name="str2"></param>   
        /// <returns></returns>   
        public static int strSimilar(string str1, string str2)
        {
            // ToLower uses the current culture, and a null argument throws here.
            str1 = str1.ToLower();
            str2 = str2.ToLower();
            double maxLength;
            double lengthStr1 = str1.Length;
            double lengthStr2 = str2.Length;
            if (lengthStr1 > lengthStr2)
                maxLength = lengthStr1;
            else
                maxLength = lengthStr2;

            if (maxLength == 0)
            {
                maxLength = 1;
            }
            // Worked example: "kitten" and "sitting" have a distance of 3 and a longer length of
            // 7, so 1 - 3/7 = 0.571. Two empty strings keep maxLength at 1 and score 100.
            double similarity = 1 - (double)LD(str1, str2) / maxLength;
            // The cast truncates toward zero, so 57.1 becomes 57.
            return (int)(similarity * 100);

        }

        /// <summary>   
        /// 比较距离   
        /// </summary>   
        /// <param name="s">长度为n的字符串</param>   
        /// <param name="t">长度为m的字符串</param>   
        /// <returns>差异的字符个数</returns>   
        public static int LD(string s, string t)
        {
            int n = s.Length; //length of s   
            int m = t.Length; //length of t   
            // d[i, j] holds the distance between the first i characters of s and the first j of t;
            // memory grows with the product of the two lengths.
            int[,] d = new int[n + 1, m + 1]; // matrix   
            int cost; // cost   
            // Step 1   
            if (n == 0) return m;
            if (m == 0) return n;
            // Step 2   
            for (int i = 0; i <= n; d[i, 0] = i++)
                ;
            // The first row and column hold the cost of reaching an empty prefix, one edit per
            // character.
            for (int j = 0; j <= m; d[0, j] = j++)
                ;

            // Each cell takes the cheapest of a deletion, an insertion or a substitution, which
            // costs 0 when the characters match. d[n, m] is therefore the full distance.
            for (int i = 1; i <= n; i++)
            {
                //Step 3   
                for (int j = 1; j <= m; j++)
                {
                    //Step 4   
                    cost = (t.Substring(j - 1, 1) == s.Substring(i - 1, 1) ? 0 : 1);// 计算替换  

                    // Step 6 计算成本  
                    d[i, j] = System.Math.Min(System.Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                }
            }
            // Step 7   
            return d[n, m];
        }
    }
}
