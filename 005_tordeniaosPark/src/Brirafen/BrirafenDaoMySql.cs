using System.Collections.Generic;

namespace tordenia.os.Park.Brirafen
{
    public class BrirafenDaoMySql : BrirafenDaoSqlServer
    {
        public override List<BrirafenUserinfo> GetBrirafenUserinfos(string day)
        {
            // The day goes as a parameter; the match is exact string equality on opendate, and a
            // null day becomes an empty match value.
            DBAccessor.AddCondition("@day", day ?? string.Empty);
            var sql = "select * from v_tordeniainfo where opendate = @day";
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
