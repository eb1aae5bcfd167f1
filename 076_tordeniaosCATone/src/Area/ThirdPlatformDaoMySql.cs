/*
 * Saves a third-platform record as an update-or-insert: blank create and update dates get one
 * shared current time, the UPDATE runs first, and the INSERT runs only when the UPDATE reports
 * zero affected rows.
 */
using System;
using tordenia.os.Pub.ThirdPlatform;
using tordenia.os.Util;

namespace tordenia.os.CATone.Area
{
    public class ThirdPlatformDaoMySql : ThirdPlatformDaoSqlServer
    {
        public override int UpdateThirdPlatform(ThirdPlatformModel thirdPlatform)
        {
            DateTime now=DateTime.Now;
            if (DateUtil.IsEmpty(thirdPlatform.CreateDate))
            {
                thirdPlatform.CreateDate = now;
            }
            if (DateUtil.IsEmpty(thirdPlatform.UpdateDate))
            {
                thirdPlatform.UpdateDate = now;
            }

            string sql = GetUpdateSql(thirdPlatform);
            int result= DBAccessor.ExecuteNonQuery(sql);

            // Zero means no row matched, so the insert's count is returned instead.
            if (result == 0)
            {
                string insertSql = GetInsertSql(thirdPlatform);
                result = DBAccessor.ExecuteNonQuery(insertSql);
            }

            return result;
             
        }
    }
}
