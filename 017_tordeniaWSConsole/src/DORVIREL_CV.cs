/*
 * Static helpers shared by the controllers. One loads an image file as a base64 string; two
 * extension methods turn blank strings into null and add to a dictionary without throwing on bad
 * or repeated keys.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace tordenia.WSConsole
{
    #region 公共模型
    

    /// <summary>
    /// 接口公共方法
    /// </summary>
    public static class DORVIREL_CV
    {
        /// <summary>
        /// 读取图片(base64格式字符串)
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string GetBasePic(string file)
        {
            // A blank path and a missing file both give a single space, not an empty string or
            // null.
            if (string.IsNullOrWhiteSpace(file))
            {
                return " ";
            }
            FileInfo fileinfo = new FileInfo(file);
            if (!fileinfo.Exists)
            {
                return " ";
            }
            byte[] imgbyte = File.ReadAllBytes(file);
            return System.Convert.ToBase64String(imgbyte);
        }

        /// <summary>
        /// 字符串去空格
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string TrimGG(this string str)
        {
            // Null, empty and whitespace-only input all give null, while "  ab " gives "ab".
            if(string.IsNullOrWhiteSpace(str))return null;
            return str.Trim();
        }

        /// <summary>
        /// 容错的dict的add方法
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <param name="dict"></param>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <returns></returns>
        public static bool AddGG<T1,T2>(this Dictionary<T1,T2> dict,T1 t1,T2 t2)
        {
            if (dict == null)
            {
                dict=new Dictionary<T1, T2>();
            }
            // Returns true only when the pair was added. A null key, a blank string key, or a key
            // already present gives false and leaves any existing value in place.
            if (t1 == null)
            {
                return false;
            }
            if (t1 is string)
            {
                if (string.IsNullOrWhiteSpace(t1 as string))
                {
                    return false;
                }
            }
            if (!dict.ContainsKey(t1))
            {
                dict.Add(t1,t2);
                return true;
            }
            return false;
        }
    }
    #endregion
}
