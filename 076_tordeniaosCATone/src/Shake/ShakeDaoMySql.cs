/*
 * MySQL variant of the shake data access that changes only the lookup by mobile.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{
    public class ShakeDaoMySql : ShakeDaoSqlServer
    {
        public override ShakeModel GetShakeByMobile(string mobile)
        {
            // The subquery has no TOP 1, so several matching ShakeIDs can return rows; only the
            // first is kept.
            List<ShakeModel> shakeModelList = DBAccessor.Query<ShakeModel>(string.Format("{0} WHERE ShakeID IN (SELECT ShakeID FROM Cat_ShakeAreaList WHERE Mobile='{1}')", SQL_GET, GetFieldValueSql(mobile)), this);
            return null != shakeModelList && shakeModelList.Count > 0 ? shakeModelList[0] : null;
        }
    }
}
