/*
 * Appends one event row to Pub_MonNotice and returns its identity. The caller supplies only the
 * type, the description and a source value, and the SQL fixes the remaining columns.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using NORLALIX.Interface;
using NORLALIX.Entity;

namespace NORLALIX.DAL
{
    /// <summary>
    /// 数据访问类:监控运维事件表
    /// </summary>
    public class Pub_MonNotice : IPub_MonNotice
    {
        /// <summary>
        /// Flag is always inserted as 0, SourceType as 3, and CDateTime as the database server's
        /// getdate() rather than the client clock.
        /// </summary>
        private const string SQL_INSERT = @"
            insert into Pub_MonNotice(Type,Description,Flag,SourceType,CDateTime,OperID)
                values(@Type,@Description,0,3,getdate(),@OperID);
                ;select @@IDENTITY";

        /// <summary>
        /// 增加事件记录
        /// 安全管家
        /// </summary>
        public Int64 Add(int srcAddr, int type, string description)
        {
            StringBuilder sql = new StringBuilder(SQL_INSERT);
            SqlParameter[] parameters = {
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Description", SqlDbType.VarChar,500),
					new SqlParameter("@OperID", SqlDbType.Int,2)};
            parameters[0].Value = type;
            parameters[1].Value = description;
            // srcAddr is written to the OperID column.
            parameters[2].Value = srcAddr;

            // A null result makes Add return 0; otherwise the identity is converted to Int64.
            object newId = DbHelperMSSQL.GetSingle(sql.ToString(), parameters);
            if (newId == null)
            {
                return 0;
            }
            else
            {
                return System.Convert.ToInt64(newId);
            }
        }
    }
}
