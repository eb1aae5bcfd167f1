using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Park.Brirafen
{
    /// <summary>
    /// 通行数据接口
    /// Data access for Brirafen user info and open dates.
    /// </summary>
    public interface BrirafenDao
    {
        /// <summary>
        /// 获取出口通行记录
        /// </summary>
        /// <param name="day">要获取的数据日期（不传则获取当天）</param>
        /// <returns></returns>
        List<BrirafenUserinfo> GetBrirafenUserinfos(string day);

        /// <summary>
        /// 调取抬杆/通道开启状态
        /// </summary>
        /// <returns></returns>
        List<BrirafenOpendate> GetBrirafenOpendate();

    }
}
