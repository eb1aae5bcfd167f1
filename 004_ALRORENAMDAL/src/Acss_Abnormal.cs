/*
 * Stores and reads records of the Acss_Abnormal table. Adds, updates, deletes, single reads and
 * full lists each call a stored procedure named Acss_Abnormal_ plus the action, while paged reads
 * call the shared Pageation procedure with the table name, key column, condition and sort passed
 * as text. Every method builds its own SqlParameter array, so the methods share no state and can
 * be called in any order. Rows come back either through an IDataReader, turned into entities one
 * row at a time by the entity's reader constructor, or as a DataSet handed to the entity's static
 * GetList.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Interface;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
namespace ALROREN.AM.DAL
{
	/// <summary>
    /// 数据访问类:Acss_Abnormal
	/// </summary>
	public class Acss_Abnormal :IAcss_Abnormal
	{
        public bool Exists()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Acss_Abnormal");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = 0;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
        public long  Add(ALROREN.AM.Entity.Acss_Abnormal model)
		{
			int rows=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@AbnormalType", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,20),
					new SqlParameter("@OccurDateTime", SqlDbType.DateTime),
					new SqlParameter("@CollectDateTime", SqlDbType.DateTime)};
            // @AutoID is marked Output so the ADD procedure can hand back the key it assigned. Its
            // Value is only meaningful after RunProcedure returns.
            parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.DoorNo;
			parameters[3].Value = model.AbnormalType;
			parameters[4].Value = model.Remark;
			parameters[5].Value = model.OccurDateTime;
			parameters[6].Value = model.CollectDateTime;

			DbHelperMSSQL.RunProcedure("Acss_Abnormal_ADD",  parameters,out rows);
			// The new row's key is read from the output parameter after the call, by converting
			// its text form. This is the only way the caller learns the AutoID that the procedure
			// assigned.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_Abnormal model)
		{
			int rows=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@AbnormalType", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,20),
					new SqlParameter("@OccurDateTime", SqlDbType.DateTime),
					new SqlParameter("@CollectDateTime", SqlDbType.DateTime)};
			// Unlike Add, AutoID is an input here and selects the row that the update procedure
			// changes.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.DoorNo;
			parameters[3].Value = model.AbnormalType;
			parameters[4].Value = model.Remark;
			parameters[5].Value = model.OccurDateTime;
			parameters[6].Value = model.CollectDateTime;

			DbHelperMSSQL.RunProcedure("Acss_Abnormal_Update",  parameters,out rows);
			// Success depends only on the affected-row count reported back by the procedure. An
			// AutoID that matches no row therefore gives false.
			if(rows>0)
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
		public bool Delete(long AutoID)
		{
			int rows=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;

			DbHelperMSSQL.RunProcedure("Acss_Abnormal_Delete",  parameters,out rows);
			// As with Update, the result is true only when at least one row was reported as
			// deleted.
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
		public ALROREN.AM.Entity.Acss_Abnormal GetModel(long AutoID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;


            // The using block disposes the reader on both return paths. Only the first row is
            // read, so any further rows are ignored, and an empty result gives null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_Abnormal_GetModel", parameters))
			{
				if (dataReader.Read())
				{
                    return new ALROREN.AM.Entity.Acss_Abnormal(dataReader);
				}
				else
				{
					return null;
				}
			}

		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<ALROREN.AM.Entity.Acss_Abnormal> GetList()
		{
			SqlParameter[] parameters = {
			};


            IList<ALROREN.AM.Entity.Acss_Abnormal> tList = new List<ALROREN.AM.Entity.Acss_Abnormal>();

            // Each row read becomes one entity in arrival order. An empty result gives an empty
            // list, never null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_Abnormal_GetList", parameters))
			{
				while (dataReader.Read())
				{
                    tList.Add(new ALROREN.AM.Entity.Acss_Abnormal(dataReader));
				}
			}
			return tList;
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public IList<ALROREN.AM.Entity.Acss_Abnormal> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank or whitespace-only filter becomes a condition that is always true, so
                // Pageation always receives a where clause. The default text includes the where
                // keyword itself, so a caller's Where is expected in that same form and is passed
                // on unchanged.
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)	};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Pageation is told the table name, * for all columns and AutoID as @TableID. OrderBy
            // is passed through as given.
            parameters[3].Value = "Acss_Abnormal";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // Page rows are taken from Tables[0] of the returned DataSet, and the total count from
            // Tables[1].
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AM.Entity.Acss_Abnormal> tList = new List<ALROREN.AM.Entity.Acss_Abnormal>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    tList = ALROREN.AM.Entity.Acss_Abnormal.GetList(ds.Tables[0]);
                }
                // RecordCount is assigned only when a DataSet comes back, so a null result leaves
                // the caller's value untouched. If Tables[1] holds 45 in its first cell,
                // RecordCount becomes 45 however many rows the page has.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return tList;
        }

    }
}
