/*
 * Reads and writes rows of the PLS_InterfaceElType table, where each row holds an interface
 * element type name, a remark and an AutoID key. Each method builds one parameterized statement or
 * stored-procedure call, passes it to DbHelperSQL, and turns returned rows into entity objects,
 * from a data reader for single and full reads or from DataRows for paging. Nothing is kept
 * between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.DAL
{
	/// <summary>
	/// 数据访问类:PLS_InterfaceElType
	/// </summary>
	public class PLS_InterfaceElType:IPLS_InterfaceElType
	{
		public PLS_InterfaceElType()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string InterfaceElType)
		{
			// Matches on the type name alone with no AutoID exclusion. During an update, a record
			// whose name is unchanged therefore finds itself and returns true.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PLS_InterfaceElType");
			strSql.Append(" where ");
			strSql.Append(" InterfaceElType = @InterfaceElType  ");
			SqlParameter[] parameters = {
					new SqlParameter("@InterfaceElType", SqlDbType.VarChar,20)			};
			parameters[0].Value = InterfaceElType;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PLS_InterfaceElType(");
			strSql.Append("InterfaceElType,Remark");
			strSql.Append(") values (");
			strSql.Append("@InterfaceElType,@Remark");
			strSql.Append(") ");
			// The identity value created by the insert is read back and converted to int; the
			// method returns 0 when GetSingle yields null.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@InterfaceElType", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,100)};
			parameters[0].Value = model.InterfaceElType;
			parameters[1].Value = model.Remark;

            object newId = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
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
		public bool Update(TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PLS_InterfaceElType set ");
			strSql.Append(" InterfaceElType = @InterfaceElType , ");
			strSql.Append(" Remark = @Remark  ");
			// Both columns are overwritten for the row with the model's AutoID; false means no row
			// had that AutoID.
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@InterfaceElType", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,100)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.InterfaceElType;
			parameters[2].Value = model.Remark;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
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
			
			// Returns true only when a row with this AutoID was removed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PLS_InterfaceElType ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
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
		/// 得到一个对象实体
		/// </summary>
		public TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType GetModel(int AutoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// This query names the three columns, so the reader carries only AutoID,
			// InterfaceElType and Remark. No matching row gives null.
			strSql.Append("select AutoID, InterfaceElType, Remark  ");
			strSql.Append("  from PLS_InterfaceElType ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			 using (IDataReader dr= DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				if(dr.Read())
				{
					return new TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType(dr);
				}
			}
			return null;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType> GetList()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  * from  PLS_InterfaceElType ");

            IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType> list = new List<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(),null))
            {
                while (dr.Read())
                {
                   list.Add(new TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType(dr));
                }
            }
            return list;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType> GetList(int PageSize,int PageIndex,string Where, string OrderBy, ref int RecordCount)
		{
            // UP_GetRecordByPage takes the table name, the key column AutoID, the page size and
            // index, two bit flags and the filter text, in this array order.
            SqlParameter[] parameters =
            {
                new SqlParameter("@tblName", SqlDbType.VarChar, 255),
                new SqlParameter("@fldName", SqlDbType.VarChar, 255),
                new SqlParameter("@PageSize", SqlDbType.Int),
                new SqlParameter("@PageIndex", SqlDbType.Int),
                new SqlParameter("@IsReCount", SqlDbType.Bit),
                new SqlParameter("@OrderType", SqlDbType.Bit),
                new SqlParameter("@strWhere", SqlDbType.VarChar, 1000)
            };
            parameters[0].Value = "PLS_InterfaceElType";
			parameters[1].Value = "AutoID";
			parameters[2].Value = PageSize;
			parameters[3].Value = PageIndex;
			// IsReCount and OrderType are both sent as 0 on every call.
			parameters[4].Value = 0;
			parameters[5].Value = 0;
			// The filter is passed as given, with no default for a blank value, in a parameter
			// declared as varchar of 1000.
			parameters[6].Value = Where;	
			DataSet ds=DbHelperSQL.RunProcedure("UP_GetRecordByPage",parameters,"ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType> list = new List<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Each DataRow of the first table becomes an entity through the row-based
                    // constructor, in the order the procedure returned them.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        list.Add(new TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType(ds.Tables[0].Rows[i]));
                    }
                }
                // The total count comes from the first cell of the second result table; with a
                // null DataSet, RecordCount keeps the caller's value.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
		}

		#endregion  BasicMethod
	}
}
