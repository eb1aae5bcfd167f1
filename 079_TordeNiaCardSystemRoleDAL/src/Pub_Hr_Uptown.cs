/*
 * Reads and writes uptown records through DbHelperMSSQL. A hand-built count query does the
 * duplicate check; named stored procedures handle add, update, delete, single read and the full
 * list; the shared Pageation procedure returns paged lists. Each call builds its own parameter
 * array, so no state is shared between methods. Unlike rooms, uptowns have no parent ID, so the
 * duplicate check runs across the whole table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Interface;

namespace TordeNia.CardSystem.Role.DAL
{
    public class Pub_Hr_Uptown : IPub_Hr_Uptown
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string UpTown, int UptownNo,int UptownID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_Hr_Uptown");
            // A clash is a match on either the name or the number anywhere in the table.
            strSql.Append(" where (UpTown=@UpTown or UptownNo=@UptownNo) ");
            // A positive UptownID excludes that row, so the record being edited is not compared
            // with itself. For example, UptownID 3 appends and UptownID<>3. An ID of zero or less
            // compares against every uptown.
            if (UptownID > 0)
            {
                strSql.Append(" and UptownID<>" + UptownID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@UpTown", SqlDbType.VarChar,50),
					new SqlParameter("@UptownNo", SqlDbType.SmallInt,2)
			};
            parameters[0].Value = UpTown;
            parameters[1].Value = UptownNo;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Pub_Hr_Uptown model)
        {
            int rowsAffected = 0;
            // Values are assigned by index below, so this order must match those assignments.
            SqlParameter[] parameters = {
					new SqlParameter("@UptownID", SqlDbType.SmallInt,2),
					new SqlParameter("@UptownNo", SqlDbType.SmallInt,2),
					new SqlParameter("@UpTown", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)
			};
            // UptownID is filled by the procedure as an output and returned after the call as the
            // new record's ID. rowsAffected is not used.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.UptownNo;
            parameters[2].Value = model.UpTown;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Pub_Hr_Uptown_ADD", parameters, out rowsAffected);
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_Hr_Uptown model)
        {
            int rowsAffected = 0;
            // All parameters are inputs here, so the model's UptownID selects the row to change.
            SqlParameter[] parameters = {
					new SqlParameter("@UptownID", SqlDbType.SmallInt,2),
					new SqlParameter("@UptownNo", SqlDbType.SmallInt,2),
					new SqlParameter("@UpTown", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)
			};
            parameters[0].Value = model.UptownID;
            parameters[1].Value = model.UptownNo;
            parameters[2].Value = model.UpTown;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Pub_Hr_Uptown_Update", parameters, out rowsAffected);
            // True only when the procedure reports at least one changed row.
            if (rowsAffected > 0)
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
        public bool Delete(int UptownID)
        {
            int rowsAffected = 0;
            // The ID is sent as smallint, so it must fit -32768 to 32767.
            SqlParameter[] parameters = {					
					new SqlParameter("@UptownID", SqlDbType.SmallInt)
			};
            parameters[0].Value = UptownID;
            DbHelperMSSQL.RunProcedure("Pub_Hr_Uptown_Delete", parameters, out rowsAffected);
            if (rowsAffected > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_Hr_Uptown GetModel(int UptownID)
        {
            SqlParameter[] parameters = {					
					new SqlParameter("@UptownID", SqlDbType.SmallInt)
			};
            parameters[0].Value = UptownID;
            // The using block disposes the reader both on the early return and when control falls
            // through to null.
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Pub_Hr_Uptown_GetModel", parameters))
            {
                if (reader.Read())
                {
                    return new Entity.Pub_Hr_Uptown(reader);
                }
            }
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Pub_Hr_Uptown> GetList()
        {
            SqlParameter[] parameters = { };
            IList<Entity.Pub_Hr_Uptown> list = new List<Entity.Pub_Hr_Uptown>();
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Pub_Hr_Uptown_GetList", parameters))
            {
                // Every row is mapped in reader order. With no rows the list is empty, not null.
                while (reader.Read())
                {
                    list.Add(new Entity.Pub_Hr_Uptown(reader));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<Entity.Pub_Hr_Uptown> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes an always-true where clause. A supplied filter must carry its
            // own where keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)			  
			};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table, all columns and UptownID as the key column are fixed. Only paging, filter
            // and order vary.
            parameters[3].Value = "Pub_Hr_Uptown";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "UptownID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Pub_Hr_Uptown> list = new List<Entity.Pub_Hr_Uptown>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = Entity.Pub_Hr_Uptown.GetList(ds.Tables[0]);
                }
                // The total is read from the second result table whenever ds is not null, so that
                // table must be returned. With a null ds, RecordCount keeps the caller's value.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
