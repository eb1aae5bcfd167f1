using System.Collections.Generic;

namespace tordenia.os.Park.Brirafen
{
    public class BrirafenDaoMySql : BrirafenDaoSqlServer
    {
        public List<BrirafenUserinfo> GetBrirafenUserinfos(string day)
        {
            // The day is embedded as a quoted literal after Quote escapes it; the match is exact
            // string equality on opendate.
            var sql = string.Format("select * from v_tordeniainfo where opendate = '{0}'", Quote(day));
            return DBAccessor.Query<BrirafenUserinfo>(sql, this);
        }

        private static string Quote(string value)
        {
            // Backslashes are doubled as well as quotes, since MySQL treats a backslash inside a
            // string literal as an escape; null becomes an empty match value.
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
