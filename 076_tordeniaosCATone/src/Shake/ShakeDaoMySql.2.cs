using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{
    public class ShakeDaoMySql : ShakeDaoSqlServer
    {
        public override ShakeModel GetShakeByMobile(string mobile)
        {
            List<ShakeModel> result = DBAccessor.Query<ShakeModel>(
                string.Format(
                    "{0} WHERE ShakeID IN (SELECT ShakeID FROM Cat_ShakeAreaList WHERE Mobile='{1}')",
                    SQL_GET, GetFieldValueSql(mobile)), this);
            return (null == result || 0 == result.Count) ? null : result[0];
        }
    }
}
