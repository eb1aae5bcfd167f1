/*
 * Reads and writes the Park_NRUDeviceMap table, whose rows tie an IP and two channel numbers to a
 * type, a server IP and port, plus creating and last-modifying operator ids and times. Unlike the
 * calendar class, the basic methods build parameterised SQL text with StringBuilder and run it
 * through DbHelperMSSQL's GetSingle, ExecuteSql and ExecuteReader; only the paged GetList calls a
 * stored procedure. Each parameter array is filled by position, so its order must match the
 * placeholders appended just above it. Entities are built from an open IDataReader or from a
 * DataRow, and no state is kept between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Collections.Generic;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Park_NRUDeviceMap
    /// </summary>
    public class Park_NRUDeviceMap : IPark_NRUDeviceMap
    {
        public Park_NRUDeviceMap()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            return true;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Park_NRUDeviceMap model)
        {
            // The column list and the value placeholders are appended in the same order; adding a
            // column means extending both strings and the parameter array together.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Park_NRUDeviceMap(");
            strSql.Append("IP,Channel0,Channel1,Type,COperID,CDateTime,LMOperID,LMDateTime,ServerIp,Port");
            strSql.Append(") values (");
            strSql.Append("@IP,@Channel0,@Channel1,@Type,@COperID,@CDateTime,@LMOperID,@LMDateTime,@ServerIp,@Port");
            strSql.Append(") ");
            // The trailing select is part of the same batch, so one round trip both inserts the
            // row and returns the identity value it generated.
            strSql.Append(";select @@IDENTITY");
            // AutoID is absent because the database generates it; the array holds exactly the ten
            // inserted columns, in placeholder order.
            SqlParameter[] parameters = {
					new SqlParameter("@IP", SqlDbType.Char,16),
					new SqlParameter("@Channel0", SqlDbType.SmallInt,2),
					new SqlParameter("@Channel1", SqlDbType.SmallInt,2),
					new SqlParameter("@Type", SqlDbType.SmallInt,2),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@ServerIp", SqlDbType.VarChar,20),
                    new SqlParameter("@Port", SqlDbType.Int,4)};
            parameters[0].Value = model.IP;
            parameters[1].Value = model.Channel0;
            parameters[2].Value = model.Channel1;
            parameters[3].Value = model.Type;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            parameters[8].Value = model.ServerIp;
            parameters[9].Value = model.Port;

            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null from GetSingle is reported as 0; otherwise the returned identity is converted
            // to int, so an identity of 57 returns 57.
            if (newId == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(newId);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Park_NRUDeviceMap model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Park_NRUDeviceMap set ");
            strSql.Append(" IP = @IP , ");
            strSql.Append(" Channel0 = @Channel0 , ");
            strSql.Append(" Channel1 = @Channel1 , ");
            strSql.Append(" Type = @Type , ");
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime , ");
            strSql.Append(" ServerIp = @ServerIp , ");
            strSql.Append(" Port = @Port  ");
            // Every column except AutoID is rewritten, including COperID and CDateTime, so the
            // model must still carry the original creation values or they are replaced.
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@IP", SqlDbType.Char,16),
					new SqlParameter("@Channel0", SqlDbType.SmallInt,2),
					new SqlParameter("@Channel1", SqlDbType.SmallInt,2),
					new SqlParameter("@Type", SqlDbType.SmallInt,2),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@ServerIp", SqlDbType.VarChar,20),
                    new SqlParameter("@Port", SqlDbType.Int,4)};
            // AutoID takes index 0 here, so every other index is one higher than in Add; a
            // mismatch would bind a value to the wrong column.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.IP;
            parameters[2].Value = model.Channel0;
            parameters[3].Value = model.Channel1;
            parameters[4].Value = model.Type;
            parameters[5].Value = model.COperID;
            parameters[6].Value = model.CDateTime;
            parameters[7].Value = model.LMOperID;
            parameters[8].Value = model.LMDateTime;
            parameters[9].Value = model.ServerIp;
            parameters[10].Value = model.Port;
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when at least one row had this AutoID; an unknown key gives false.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Park_NRUDeviceMap ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // ExecuteSql returns the affected row count, so deleting a key that no longer exists
            // returns false.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 得到一个数据实体
        /// </summary>
        public Entity.Park_NRUDeviceMap GetModel(int AutoID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AutoID, IP, Channel0, Channel1, Type, COperID, CDateTime, LMOperID, LMDateTime, ServerIp, Port  ");
            strSql.Append("  from Park_NRUDeviceMap ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // Only the first row read is used, and the reader is disposed on both paths; null is
            // returned when no row has that AutoID.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    return new Entity.Park_NRUDeviceMap(dr);
                }
            }
            return null;
        }
        public IList<Entity.Park_NRUDeviceMap> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            // Selects every column of every row with no ordering, so the list order is whatever
            // the database returns.
            strSql.Append("select  * from  Park_NRUDeviceMap ");

            IList<Entity.Park_NRUDeviceMap> list = new List<Entity.Park_NRUDeviceMap>();

            // The query has no placeholders, so null is passed in place of a parameter array.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (dr.Read())
                {
                    list.Add(new Entity.Park_NRUDeviceMap(dr));
                }
            }
            return list;
        }
        public IList<Entity.Park_NRUDeviceMap> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Uses a different paging procedure from the calendar class, with its own parameter
            // names; the caller's Where is passed through unchanged, and a blank one is not
            // replaced here.
            SqlParameter[] parameters = {
					new SqlParameter("@tblName", SqlDbType.VarChar, 255),
                    new SqlParameter("@fldName", SqlDbType.VarChar, 255),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@IsReCount", SqlDbType.Bit),
					new SqlParameter("@OrderType", SqlDbType.Bit),
					new SqlParameter("@strWhere", SqlDbType.VarChar, 1000)
                    };
            parameters[0].Value = "Park_NRUDeviceMap";
            parameters[1].Value = "AutoID";
            parameters[2].Value = PageSize;
            parameters[3].Value = PageIndex;
            // IsReCount and OrderType are fixed at 0 on every call; only PageSize, PageIndex and
            // Where vary with the caller.
            parameters[4].Value = 0;
            parameters[5].Value = 0;
            parameters[6].Value = Where;

            DataSet ds = DbHelperMSSQL.RunProcedure("UP_GetRecordByPage", parameters, "ds");
            IList<Entity.Park_NRUDeviceMap> items = new List<Entity.Park_NRUDeviceMap>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Each row of the first result table becomes one entity through the DataRow
                    // constructor, keeping the table's row order.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        items.Add(new Entity.Park_NRUDeviceMap(ds.Tables[0].Rows[i]));
                    }
                }
                // The total count is read from the first cell of the second result table; when ds
                // is null, RecordCount keeps its incoming value and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return items;
        }
        #endregion  BasicMethod
    }
}
