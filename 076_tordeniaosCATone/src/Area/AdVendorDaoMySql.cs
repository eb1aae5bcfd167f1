/*
 * Saves an ad vendor row with two separate statements instead of the base class's single T-SQL IF
 * EXISTS batch. It runs the UPDATE first and runs the INSERT only when the UPDATE affected no row.
 */
using System;
using tordenia.os.CATone.Area;
using tordenia.os.Util;
using tordenia.os.Park.Area;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// 广告车场设备配置数据表访问对象（MySql）
    /// </summary>
    public class AdVendorDaoMySql : AdVendorDaoSqlServer
    {
        /// <summary>
        /// 更新广告车场信息。
        /// </summary>
        /// <param name="adVendor">准备被保存的广告车场对象</param>
        /// <returns>影响的行数</returns>
        public override int UpdateAdVendor(AdVendorModel adVendor)
        {
            // 如果为空表示是新生产的对象，那么需要生成默认的数据
            System.DateTime currentTime = System.DateTime.Now;
            // One timestamp fills both missing dates, so a new row's creation and update times
            // match.
            if (DateUtil.IsEmpty(adVendor.CreateDate))
            {
                adVendor.CreateDate = currentTime;
            }

            if (DateUtil.IsEmpty(adVendor.UpdateDate))
            {
                adVendor.UpdateDate = currentTime;
            }

            string updateSql = GetUpdateSql(adVendor);
            int result = DBAccessor.ExecuteNonQuery(updateSql);

            // Zero affected rows is taken to mean no row exists for this AreaID and Vendor. The
            // count returned is then the INSERT's.
            if (result == 0)
            {
                string insertSql = GetInsertSql(adVendor);
                result = DBAccessor.ExecuteNonQuery(insertSql);
            }

            return result;
        }
    }
}
