/*
 * Saves a configuration record as an upsert. It runs the update first and inserts only when the
 * update affected no row. It returns the affected-row count of whichever statement ran last.
 */
using tordenia.os.Park.Area;
using System;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// 百度配置MySql实现
    /// </summary>
    public class BaiduConfigDaoMySql : BaiduConfigDaoSqlServer
    {
        /// <summary>
        /// 更新百度配置
        /// </summary>
        /// <param name="bookingConfig"></param>
        public override int UpdateBaiduConfig(BaiduConfigModel bookingConfig)
        {
            // Empty creation and update dates are filled with one shared timestamp, and the change
            // stays on the caller's model.
            DateTime now = DateTime.Now;
            if (tordenia.os.Util.DateUtil.IsEmpty(bookingConfig.CreateDate)) { bookingConfig.CreateDate = now; }
            if (tordenia.os.Util.DateUtil.IsEmpty(bookingConfig.UpdateDate)) { bookingConfig.UpdateDate = now; }
            string updateSql = GetUpdateSql(bookingConfig);

            var i = DBAccessor.ExecuteNonQuery(updateSql);
            if (i == 0)
            {
                string sql = GetInsertSql(bookingConfig);
                i= DBAccessor.ExecuteNonQuery(sql);
            }
            return i;
        }
    }
}
