/*
 * Stores attendance cards per person in Acss_AttendanceInfo with Status 0. UpdateStatus later sets
 * a row's Status to 1, which removes it from the open set that PersonnelCardDaoSqlServer queries.
 */
using System;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zalronia
{
    public class AttendanceBusiness : DaoBase, AttendanceService
    {
        public bool Save(AttendanceInfo info)
        {
            // Rejects a null info or an empty person number or card number with false, before any
            // parameter is set.
            if (info == null || String.IsNullOrEmpty(info.PersonNo) 
                || String.IsNullOrEmpty(info.AttendanceCard)
               )
            {
                return false;
            }

            //添加考勤卡基础信息
            DBAccessor.CreateParameters(4);
            DBAccessor.AddParameters(0, "@PersonNo", info.PersonNo);
            DBAccessor.AddParameters(1, "@CardNo", info.AttendanceCard);
            DBAccessor.AddParameters(2, "@CreateDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            DBAccessor.AddParameters(3, "@Status", 0);

            // Inserts only when the same person and card pair is absent. A duplicate affects 0
            // rows, so Save returns false for it just as for a failure.
            string strCmd = "if not exists " +
                  "    (select 1 from [Acss_AttendanceInfo] where [PersonNo]=@PersonNo and [CardNo]=@CardNo) " +
                  "    INSERT INTO [dbo].[Acss_AttendanceInfo]" +
                  "           ([PersonNo]" +
                  "           ,[CardNo]" +
                  "           ,[CreateDate]" +
                  "           ,[Status])" +
                  "     VALUES" +
                  "           (@PersonNo" +
                  "           ,@CardNo" +
                  "           ,@CreateDate" +
                  "           ,@Status)";

            bool result = DBAccessor.ExecuteNonQuery(strCmd) > 0;
            DBAccessor.ClearParameters();
            return result;
        }

        public bool UpdateStatus(long autoId)
        {
            // autoId is a long, so it is formatted into the SQL text as a number. The method
            // returns false when no row has that AutoId.
            string strCmd = string.Format(
            "update Acss_AttendanceInfo set Status=1 where AutoId='{0}'",
            autoId);
            return DBAccessor.ExecuteNonQuery(strCmd) > 0;
        }
    }
}
