/*
 * Stores and reads kiosk records in Park_Kiosk, implementing IPark_Kiosk through DbHelperMSSQL.
 * KioskNo is the text key by which Update, Delete and GetModel find rows. Exists and the
 * single-argument Update build parameterised SQL directly. Add, the full Update, Delete, GetModel
 * and the unpaged GetList call Park_Kiosk_* stored procedures, and the paged GetList goes through
 * the shared Pageation procedure keyed on KioskNo. No state is shared between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;
using System.Collections.Generic;

namespace PELVOTO.DAL
{

	/// <summary>
	/// 数据访问类:Park_Kiosk
	/// </summary>
	public class Park_Kiosk:IPark_Kiosk
	{
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录

		/// </summary>
		public bool Exists(int SiteID,string KioskName, string KioskNo)
		{
            StringBuilder strSql = new StringBuilder(); 
            strSql.Append("select count(1) from Park_Kiosk");
			strSql.Append(" where ");
            // Names need only be unique within one site: the same KioskName at another SiteID does
            // not count as existing.
            strSql.Append("( SiteID = @SiteID and   KioskName=@KioskName )");

            // A non-blank KioskNo excludes that kiosk, so an edited kiosk is not matched against
            // its own name. For example, Exists(3, "Gate A", "K01") ignores K01 itself, while a
            // null or whitespace number checks every kiosk at site 3.
            if (!string.IsNullOrWhiteSpace(KioskNo))
            {
                strSql.Append(" and KioskNo<>@KioskNo ");
            }

			SqlParameter[] parameters = {
					new SqlParameter("@SiteID", SqlDbType.SmallInt,2),
					new SqlParameter("@KioskName", SqlDbType.VarChar,30),
					new SqlParameter("@KioskNo", SqlDbType.VarChar,20)};
			parameters[0].Value = SiteID;
			parameters[1].Value = KioskName;
			// The parameter is always added, even when the SQL does not reference it; a null
			// KioskNo is sent as DBNull.Value.
			parameters[2].Value = (object)KioskNo ?? DBNull.Value;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(PELVOTO.Entity.Park_Kiosk model)
		{
			int recordCount = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@KioskNo", SqlDbType.VarChar,20),
					new SqlParameter("@SiteID", SqlDbType.SmallInt,2),
					new SqlParameter("@KioskName", SqlDbType.VarChar,30),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// Unlike the colour table, KioskNo is supplied by the caller rather than returned, and
			// Add reports only whether the count written to recordCount is positive.
			parameters[0].Value = model.KioskNo;
			parameters[1].Value = model.SiteID;
			parameters[2].Value = model.KioskName;
			parameters[3].Value = model.Remark;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = model.LMOperID;
			parameters[7].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Park_Kiosk_ADD", parameters,ref recordCount);
            if (recordCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_Kiosk model)
		{
			int recordCount = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@KioskNo", SqlDbType.VarChar,20),
					new SqlParameter("@SiteID", SqlDbType.SmallInt,2),
					new SqlParameter("@KioskName", SqlDbType.VarChar,30),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.KioskNo;
			parameters[1].Value = model.SiteID;
			parameters[2].Value = model.KioskName;
			parameters[3].Value = model.Remark;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = model.LMOperID;
			parameters[7].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Park_Kiosk_Update", parameters,ref recordCount);
            if (recordCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}

        /// <summary>
        /// Marks one kiosk with UploadStatus 1 using inline SQL. Both parameters take their type
        /// from their values, and the result is true only when ExecuteSql returns more than zero.
        /// </summary>
        public bool Update(string kioskNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Park_Kiosk set ");
            strSql.Append("UploadStatus=@UploadStatus");
            strSql.Append(" where KioskNo=@KioskNo");
            SqlParameter[] parameters ={
					new SqlParameter("@UploadStatus",1),
                    new SqlParameter("@KioskNo",kioskNo)
            };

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
		/// 删除一条数据
		/// </summary>
		public bool Delete(string KioskNo)
		{
			int recordCount = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@KioskNo", SqlDbType.VarChar,20)};
			parameters[0].Value = KioskNo;

            // Success depends on a positive count written back to recordCount; zero gives false.
            DbHelperMSSQL.RunProcedure("Park_Kiosk_Delete", parameters,ref recordCount);
            if (recordCount > 0)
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
		public PELVOTO.Entity.Park_Kiosk GetModel(string KioskNo)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@KioskNo", SqlDbType.VarChar,20)};
			parameters[0].Value = KioskNo;

			// Only the first row read becomes an entity, and no row returns null; the using block
			// still disposes the reader on the early return.
			using (IDataReader idr=DbHelperMSSQL.RunProcedure("Park_Kiosk_GetModel",parameters))
			{
				if (idr.Read())
				{
					return new PELVOTO.Entity.Park_Kiosk(idr);	
				}
			}
			return null;
		}

        

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_Kiosk> GetList()
		{
			SqlParameter[] parameters = {};
			IList<PELVOTO.Entity.Park_Kiosk> li = new List<PELVOTO.Entity.Park_Kiosk>();
			// Each row becomes one entity in reader order; with no rows the list is empty, not
			// null.
			using (IDataReader rdr = DbHelperMSSQL.RunProcedure("Park_Kiosk_GetList", parameters))
			{
				while (rdr.Read())
				{
                    li.Add(new PELVOTO.Entity.Park_Kiosk(rdr));
				}
			}
            return li;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_Kiosk> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank filter becomes an always-true where clause, so Pageation always gets a
                // condition.
                Where = " where 2>1 ";
            }
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                    };
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			parameters[3].Value = "Park_Kiosk";
			parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
			// Pageation receives the table name, "*" for all columns and KioskNo as the key
			// column, together with the caller's filter and ordering.
			parameters[6].Value = "KioskNo";

			DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_Kiosk> list = new List<PELVOTO.Entity.Park_Kiosk>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Park_Kiosk.GetList(ds.Tables[0]);
                }
                // The total count comes from the first cell of table 1. A null DataSet leaves
                // RecordCount as passed in and returns an empty list.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
		}

		#endregion  BasicMethod
	}
}
