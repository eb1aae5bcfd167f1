/*
 * Upserts an outdoor detection device. An empty CreateDate or UpdateDate is filled with one shared
 * timestamp. The update SQL runs first, and the insert SQL runs only when the update matched no
 * row. The count returned comes from whichever statement ran last.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.CATone.DetectionDev
{
    public class OutdoorDetectionDevDaoMySql : OutdoorDetectionDevDaoSqlServer
    {
        public override int UpdateOutdoorDetectionDev(OutdoorDetectionDevModel dev)
        {
            DateTime now = DateTime.Now;
            if (DateUtil.IsEmpty(dev.CreateDate))
            {
                dev.CreateDate = now;
            }
            if (DateUtil.IsEmpty(dev.UpdateDate))
            {
                dev.UpdateDate = now;
            }

            string sqlUpdate = GetUpdateSql(dev);
            int n = DBAccessor.ExecuteNonQuery(sqlUpdate);

            if (0==n)
            {
                string sqlInsert = GetInsertSql(dev);
                n = DBAccessor.ExecuteNonQuery(sqlInsert);
            }

            return n;
        }
    }
}
