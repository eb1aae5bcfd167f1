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
    }
}
