using System.Web.Script.Serialization;

namespace TordeNia.Web.Result
{
    /// <summary>
    /// 日期格式后去枚举
    /// </summary>
        /// <remarks>
        /// Default: /Date(0000000000000+0800)/
        /// ISO8601: 2008-01-02T14:56:13.0000000+08:00
        /// </remarks>    
    public enum DateFormat
    {
        /// <summary>
        /// default to "/Date(ticks)/"
        /// </summary>
        Default,
        /// <summary>
        /// Output dates in ISO 8601 format
        /// </summary>
        ISO8601
    }
}
