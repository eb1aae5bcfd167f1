/*
 * Queries persons joined with their attendance cards from SQL Server. This class also serves as
 * the row processor that turns each DataRow into a PersonnelCardInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zalronia
{
    public class PersonnelCardDaoSqlServer : DaoBase, PersonnelCardDao, DBResultSetProcessor
    {
        public List<PersonnelCardInfo> GetPersonnelCards()
        {
            // The CardNo-not-null filter drops persons without any card, so the left join behaves
            // like an inner join. A row is kept when either the person or the card is still at
            // Status 0, and a person with two cards appears twice.
            string strSql = @"select t1.AutoId as Pid, t1.PersonNo,t1.PersonName,t2.AutoId as Aid, t2.CardNo,t1.Opera,t1.CreateDate from  [Acss_PersonnelInfo] t1
left join [Acss_AttendanceInfo] t2 on t2.PersonNo = t1.PersonNo
where (t1.Status=0 or t2.Status=0) and t2.CardNo is not null
order by CreateDate asc";

            return DBAccessor.Query<PersonnelCardInfo>(strSql, this, 0);
        }


        public object ProcessResultSet(DataRow row)
        {
            // Pid, Aid and CreateDate are parsed from their string forms, and an unparsable value
            // throws. Opera goes through Convert.ToString instead.
            return new PersonnelCardInfo
            {
                Pid = Convert.ToInt64(row["Pid"].ToString()),
                PersonNo = row["PersonNo"].ToString(),
                PersonName = row["PersonName"].ToString(),
                Aid = Convert.ToInt64(row["Aid"].ToString()),
                CardNo = row["CardNo"].ToString(),
                CreateDate = Convert.ToDateTime(row["CreateDate"].ToString()),
                Opera=Convert.ToString(row["Opera"])
            };
        }
    }
}
