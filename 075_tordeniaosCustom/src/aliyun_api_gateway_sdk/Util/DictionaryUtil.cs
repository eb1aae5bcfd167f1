/*
 * Static helpers for string-to-string dictionaries. Add stores the value's ToString() result and
 * skips null values. Get and Pop return null for missing keys.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.aliyun_api_gateway_sdk.Util
{
    public class DictionaryUtil
    {
        public static void Add<T>(Dictionary<string, string> dic, string key, T value)
        {
            if (null == value)
            {
                return;
            }
            if (null == dic)
            {
                dic = new Dictionary<string, string>();
            }
            else if (dic.ContainsKey(key))
            {
                // The old entry is removed first because Dictionary.Add throws when the key
                // already exists, so a repeated Add overwrites the value.
                dic.Remove(key);
            }
            dic.Add(key, value.ToString());
        }

        public static string Get(Dictionary<string, string> dic, string key)
        {
            if (dic.ContainsKey(key))
            {
                return dic[key];
            }
            return null;
        }


        /// <summary>
        /// Reads and removes the entry in one call, so a dictionary holding a="1" yields "1" and is
        /// left without a.
        /// </summary>
        public static string Pop(Dictionary<string, string> dic, string key)
        {
            string value = null;
            if (dic.ContainsKey(key))
            {
                value = dic[key];
                dic.Remove(key);
            }
            return value;
        }
    }
}
