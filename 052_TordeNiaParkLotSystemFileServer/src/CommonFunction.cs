/*
 * Looks up a localized text by key in the WPF application's resources, falling back to the key
 * itself.
 */
using System;
using System.Windows;
using TordeNia.ParkLotSystem.Common;
namespace TordeNia.ParkLotSystem.FileServer
{
    public class CommonFunction
    {
        /// <summary>
        /// 获取多语言 语言文本代码为msg
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string GetTranslation(string msg)
        {
            string outStr = "";
            try
            {
                object resource = Application.Current.FindResource(msg);
                if (resource != null)
                {
                    outStr = resource.ToString();
                }
            }
            catch (Exception ex)
            {

            }
            // FindResource throws when the key is not found, and the catch leaves outStr empty, so
            // missing and empty texts both land here.
            if (string.IsNullOrEmpty(outStr))
            {
                outStr = msg;
            }
            return outStr;
        }
    }
}
