/*
 * Writes parking blacklist rows to the Park_InOutBlackList table through the DBAccessor inherited
 * from DaoBase. AddBlackList inserts one entry and CancelBlacklist marks entries deleted without
 * removing them. Both bind parameters by position, execute a single non-query, clear the
 * parameters and return the affected row count.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Park.ParkBlackList
{
    public class ParkBlackListDaoSqlServer : DaoBase, ParkBlackListDao
    {
        /// <summary>
        /// 插入SQL
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO  Park_InOutBlackList
                                          (
                                             	PlateNo,
                                             	StartDateTime,
                                            	EndDateTime,
                                            	Remark,
                                            	COperId,
                                             	CDateTime,
                                                BlackListName,
                                                BlackListPhone
                                           )
                                               VALUES
                                               (
                                             	@PlateNo,
                                             	@StartDateTime,
                                            	@EndDateTime,
                                            	@Remark,
                                            	@COperId,
                                             	@CDateTime,
                                                @BlackListName,
                                                @BlackListPhone
                                               )";
        /// <summary>
        /// 新增黑名单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddBlackList(ParkBlackListModel model)
        {
            // Eight slots match the eight placeholders in SQL_INSERT. The indices 0–7 below must
            // stay in step with those placeholders if a column is added or removed.
            DBAccessor.CreateParameters(8);
            DBAccessor.AddParameters(0, "@PlateNo", model.PlateNo);
            DBAccessor.AddParameters(1, "@StartDateTime", model.StartDateTime);
            DBAccessor.AddParameters(2, "@EndDateTime", model.EndDateTime);
            DBAccessor.AddParameters(3, "@Remark", model.Remark);
            // @COperId takes its value from model.AutoId, and CDateTime is stamped with the local
            // clock at the moment of insert rather than taken from the model.
            DBAccessor.AddParameters(4, "@COperId", model.AutoId);
            DBAccessor.AddParameters(5, "@CDateTime", DateTime.Now);
            DBAccessor.AddParameters(6, "@BlackListName", model.BlackListName);
            DBAccessor.AddParameters(7, "@BlackListPhone", model.BlackListPhone);

            int affactRow = DBAccessor.ExecuteNonQuery(SQL_INSERT);
            DBAccessor.ClearParameters();
            return affactRow;
        }
        /// <summary>
        /// 删除黑名单
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public int CancelBlacklist(int autoId)
        {
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@COperID", autoId);
            DBAccessor.AddParameters(1, "@DelDateTime", DateTime.Now);
            // This is a soft delete: IsDelete is set to 1 and delDateTime is stamped. The match is
            // on COperID, so every row whose COperID equals autoId is flagged, and the count of
            // all of them is returned; zero means nothing matched.
            int affactRow = DBAccessor.ExecuteNonQuery("Update Park_InOutBlackList set IsDelete = 1,delDateTime = @DelDateTime WHERE COperID =@COperID ");
            DBAccessor.ClearParameters();
            return affactRow;
        }
    }
}
