/*
 * Reads and writes rows of the PLS_SwitchInfo table through DbHelperSQL, implementing
 * IPLS_SwitchInfo. Each method builds SQL text in a StringBuilder, fills SqlParameter values by
 * array index, and hands both to one DbHelperSQL call. Rows come back as entity objects built from
 * an IDataReader, or, for the paged list, from the first table of a DataSet. The two Exists
 * methods let callers check name or IP uniqueness before Add or Update, passing the edited row's
 * AutoID so that row does not count against itself. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
namespace TordeNia.ParkLotSystem.DAL
{
	/// <summary>
	/// 交换机信息
	/// </summary>
	public class PLS_SwitchInfo:IPLS_SwitchInfo
	{
        /// <summary>
        /// Holds no fields, so every call builds its own SQL and parameters.
        /// </summary>
        public PLS_SwitchInfo()
		{}
		#region  BasicMethod


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool ExistsSwitchName(string SwitchName,int AutoID=0)
		{
			// Counts rows whose SwitchName matches, and DbHelperSQL.Exists turns that count into
			// the result.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PLS_SwitchInfo");
			strSql.Append(" where ");
			strSql.Append(" (SwitchName = @SwitchName )  ");
			SqlParameter[] parameters;
			// An AutoID above zero means an existing row is being edited, so that row is left out:
			// renaming row 7 to its own current name then finds no other match. Zero or a negative
			// value checks the whole table, as for a new row.
			if (AutoID>0)
			{
				strSql.Append(" and AutoID<>@AutoID ");
				parameters = new SqlParameter[]{	
						new SqlParameter("@SwitchName", SqlDbType.VarChar,50), new SqlParameter("@AutoID", SqlDbType.Int,4)			};
				// Values are assigned by index, so index 0 must stay SwitchName and index 1
				// AutoID, matching the array above.
				parameters[0].Value = SwitchName;
				parameters[1].Value = AutoID;
			}
			else
			{
				parameters = new SqlParameter[]{
						new SqlParameter("@SwitchName", SqlDbType.VarChar,50)			};
				parameters[0].Value = SwitchName;
            }
			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool ExistsSwitchIP(string SwitchIP,int AutoID=0)
		{
			// Same pattern as the name check, but on SwitchIP, sized as VarChar 20 rather than 50.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PLS_SwitchInfo");
			strSql.Append(" where ");
			strSql.Append(" SwitchIP = @SwitchIP  ");
			SqlParameter[] parameters;
			if (AutoID>0)
			{
				strSql.Append(" and AutoID<>@AutoID ");
				parameters = new SqlParameter[]{	
						new SqlParameter("@SwitchIP", SqlDbType.VarChar,20), new SqlParameter("@AutoID", SqlDbType.Int,4)			};
				parameters[0].Value = SwitchIP;
				parameters[1].Value = AutoID;
			}
			else
			{
				parameters = new SqlParameter[]{
						new SqlParameter("@SwitchIP", SqlDbType.VarChar,20)			};
				parameters[0].Value = SwitchIP;
			}
			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PLS_SwitchInfo(");
			strSql.Append("SwitchNo,SwitchIP,SwitchName,OrderNum");
			strSql.Append(") values (");
			strSql.Append("@SwitchNo,@SwitchIP,@SwitchName,@OrderNum");
			strSql.Append(") ");
			// The appended select returns the identity value made by this insert, which GetSingle
			// reads as one scalar.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@SwitchNo", SqlDbType.VarChar,20),
					new SqlParameter("@SwitchIP", SqlDbType.VarChar,20),
					new SqlParameter("@SwitchName", SqlDbType.VarChar,50),
					new SqlParameter("@OrderNum", SqlDbType.Int,4)};
			parameters[0].Value = model.SwitchNo;
			parameters[1].Value = model.SwitchIP;
			parameters[2].Value = model.SwitchName;
			parameters[3].Value = model.OrderNum;

			object newId = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// A null scalar is reported as 0, so callers can treat 0 as no id. Otherwise the
			// value, for example a decimal 12, becomes the int 12.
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
		public bool Update(TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PLS_SwitchInfo set ");
			strSql.Append(" SwitchNo = @SwitchNo , ");
			strSql.Append(" SwitchIP = @SwitchIP , ");
			strSql.Append(" SwitchName = @SwitchName , ");
			strSql.Append(" OrderNum = @OrderNum  ");
			strSql.Append(" where AutoID=@AutoID ");
			// AutoID is index 0 here, while Add does not send it, and the Value lines below rely
			// on this order.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@SwitchNo", SqlDbType.VarChar,20),
					new SqlParameter("@SwitchIP", SqlDbType.VarChar,20),
					new SqlParameter("@SwitchName", SqlDbType.VarChar,50),
					new SqlParameter("@OrderNum", SqlDbType.Int,4)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.SwitchNo;
			parameters[2].Value = model.SwitchIP;
			parameters[3].Value = model.SwitchName;
			parameters[4].Value = model.OrderNum;

			// True only when at least one row matched AutoID, so an unknown id gives false.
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
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PLS_SwitchInfo ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
			parameters[0].Value = AutoID;

			// Deletes by AutoID alone and reports true only when a row was removed.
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
		public TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo GetModel(int AutoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append("  from PLS_SwitchInfo ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
			parameters[0].Value = AutoID;

			// An AutoID of 0 does not look up id 0. Instead it returns the row with the highest
			// SwitchNo, and the prepared parameters go unused.
			if (AutoID == 0)
			{
				// SwitchNo is a VarChar, so the order is by string comparison, and "9" ranks above
				// "10".
				using (IDataReader dr=DbHelperSQL.ExecuteReader("select top 1 *    from PLS_SwitchInfo order by SwitchNo desc",null))
				{
					if(dr.Read())
					{
						return new TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo(dr);
					}
				}
			}
			else
			{
				using (IDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
				{
					// Only the first row is used. When none matches, control falls through to the
					// final null.
					if(dr.Read())
					{
						return new TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo(dr);
					}
				}
			}
			// Null means no row was found for the given id.
			return null;
		}


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo GetModelByNodeNo(string NodeNo)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 * ");
            strSql.Append("  from PLS_SwitchInfo ");
            // Finds the switch through PLS_NodeInfo: the node's SwitchNo selects the switch row,
            // and top 1 keeps one row if several switches share that SwitchNo.
            strSql.Append(" where SwitchNo in (select SwitchNo from PLS_NodeInfo where NodeNo=@NodeNo)");
            SqlParameter[] parameters = {
					new SqlParameter("@NodeNo", SqlDbType.VarChar,20)
			};
            parameters[0].Value = NodeNo;

             using (IDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
                {
                    if (dr.Read())
                    {
                        return new TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo(dr);
                    }
                }

            // Null when the node is missing or its SwitchNo matches no switch.
            return null;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo> GetList()
		{
			 
			StringBuilder strSql=new StringBuilder();
			// Returns every switch ordered by SwitchNo. An empty table gives an empty list, not
			// null.
			strSql.Append("select  * from  PLS_SwitchInfo  order by SwitchNo ");
			
		    IList<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo> items = new List<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (dr.Read())
                {
                    items.Add(new TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo(dr));

                }
            }
            return items;
		}
		/// <summary>
		/// 根据条件搜索信息列表
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount) {
		    SqlParameter[] parameters ;
            // A blank filter becomes an always-true condition. The default text carries the where
            // keyword itself, so the procedure always receives a full clause.
            if (string.IsNullOrWhiteSpace(Where))
            {
               Where = " where 2>1 " ;
            }
             // Where and OrderBy go to the Pageation procedure as text, along with the table name,
             // "*" for the selected columns, and AutoID as the key column.
             parameters = new SqlParameter[] { 
				new SqlParameter("@PageSize", SqlDbType.Int, 4),
				new SqlParameter("@PageIndex", SqlDbType.Int, 4),
				new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
				new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
				new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
				new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
				new SqlParameter("@TableID", SqlDbType.VarChar, 8000) };
            parameters[0].Value =PageSize;
            parameters[1].Value =PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value ="PLS_SwitchInfo";
            parameters[4].Value ="*";
            parameters[5].Value =OrderBy;
            parameters[6].Value ="AutoID";
            // The code reads two result sets from this call: the page rows in the first table and
            // the total count in the second.
            DataSet ds = DbHelperSQL.RunProcedure("Pageation",parameters, "ds");    
            IList<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo> items = new List<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    items = TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo.GetList(ds.Tables[0]);
                }
                // RecordCount holds the total across all pages. For example, 45 rows with PageSize
                // 10 means five pages. If ds is null, the caller's value is kept.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            // An empty list, not null, is returned when no DataSet comes back.
            return items;
		}

		#endregion  BasicMethod
	}
}
