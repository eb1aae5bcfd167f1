using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.CATone.Push
{
    /// <summary>
    /// Members have no explicit values, so Day is 0, Week is 1 and Month is 2. Reordering or
    /// inserting members changes those numbers.
    /// </summary>
    public enum ReportTypeEnum
    {
        /// <summary>
        /// 日报表
        /// </summary>
        Day,
        /// <summary>
        /// 周报表
        /// </summary>
        Week,
        /// <summary>
        /// 月报表
        /// </summary>
        Month
    }
}
