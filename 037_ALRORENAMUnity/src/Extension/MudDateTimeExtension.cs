using System;

namespace ALROREN.AM.Unity.Extension
{
    /// <summary>
    /// This formats with the current culture's calendar, but the pattern fixes the field order and
    /// the separators.
    /// </summary>
    public static class MudDateTimeExtension
    {
        /// <summary>
        /// 转换yyyy-MM-dd HH:mm:ss 格式  区分于ToString() ETC 
        /// </summary>
        /// <returns></returns>
        public static string ToDashedString(this DateTime datetime)
        {
            return datetime.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
