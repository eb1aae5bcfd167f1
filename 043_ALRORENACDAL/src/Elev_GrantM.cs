/*
 * Maps Elev_GrantM rows to and from the entity through DbHelperMSSQL. One inline count query
 * checks for a duplicate GrantName, and stored procedures handle everything else. Writes fill a
 * SqlParameter array by index, then read back either an output key or a reported record count.
 * Reads turn IDataReader rows or DataSet tables into entities, and no state is kept between calls.
 */
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using ALROREN.AC.Entity;
using ALROREN.AC.Interface;

namespace ALROREN.AC.DAL
{
    /// <summary>
    /// 限制数据访问类:Elev_GrantM
    /// </summary>
    public class Elev_GrantM : IElev_GrantM
    {
        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        /// <param name="GrantName">权限名称</param>
        /// <param name="AutoID">自增ID</param>
        /// <returns></returns>
		public bool Exists(string GrantName, int AutoID)
		{
			// The count query binds GrantName as a parameter; only the integer AutoID is ever
			// added as text.
			var strSql = new StringBuilder();
			strSql.Append("select count(1) from Elev_GrantM");
			strSql.Append(" where ");
			strSql.Append(" GrantName = @GrantName  ");
            // With a positive AutoID, that record is left out of the count, so re-saving record 5
            // under its own name finds no clash. With 0 or less, every row with the name counts.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID!=" + AutoID);
            }
			SqlParameter[] parameters = {
					new SqlParameter("@GrantName", SqlDbType.VarChar,20)			};
			parameters[0].Value = GrantName;

			return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
		}

	
	   
        /// <summary>
        /// 增加一条数据
        /// </summary>
		public int Add(ALROREN.AC.Entity.Elev_GrantM model)
		{
			int recordcounts = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@GrantName", SqlDbType.VarChar,20),
					new SqlParameter("@DefaultGrant", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// AutoID gets no value here; the procedure writes the new key into it, and that key is
			// read back after the call.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.GrantID;
			parameters[2].Value = model.GrantName;
			parameters[3].Value = model.DefaultGrant;
			parameters[4].Value = model.Remark;
			parameters[5].Value = model.COperID;
			parameters[6].Value = model.CDateTime;
			parameters[7].Value = model.LMOperID;
			parameters[8].Value = model.LMDateTime;

			DbHelperMSSQL.RunProcedure("Elev_GrantM_ADD", parameters, ref recordcounts);
            // A DBNull output turns into an empty string here, and Convert.ToInt32 throws a
            // FormatException for it.
            return Convert.ToInt32(parameters[0].Value.ToString());

		} 
		
		
	    /// <summary>
        /// 更新set一条数据
        /// </summary>
		public bool Update(ALROREN.AC.Entity.Elev_GrantM model)
		{
			int recordcounts = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@GrantName", SqlDbType.VarChar,20),
					new SqlParameter("@DefaultGrant", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// Unlike in Add, AutoID is sent as an input value here.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.GrantID;
			parameters[2].Value = model.GrantName;
			parameters[3].Value = model.DefaultGrant;
			parameters[4].Value = model.Remark;
			parameters[5].Value = model.COperID;
			parameters[6].Value = model.CDateTime;
			parameters[7].Value = model.LMOperID;
			parameters[8].Value = model.LMDateTime;

			DbHelperMSSQL.RunProcedure("Elev_GrantM_Update",parameters,ref recordcounts);
            // True only when RunProcedure writes a positive count into recordcounts.
            if (recordcounts > 0)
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
			int recordcounts = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			// Same rule as Update: true only for a positive reported count.
			DbHelperMSSQL.RunProcedure("Elev_GrantM_Delete",parameters,ref recordcounts);
            if (recordcounts > 0)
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
        public ALROREN.AC.Entity.Elev_GrantM GetModel(int AutoID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			// The using block disposes the reader on either return. Only the first row is read,
			// and no row gives null, so callers must check for null.
			using (IDataReader dataReader=DbHelperMSSQL.RunProcedure("Elev_GrantM_GetModel",parameters)) {
                if (dataReader.Read())
                {
 					return new ALROREN.AC.Entity.Elev_GrantM(dataReader);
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
		public IList<ALROREN.AC.Entity.Elev_GrantM> GetList()
        {
			SqlParameter[] parameters = new SqlParameter[]{};
            var list=new List<ALROREN.AC.Entity.Elev_GrantM>();
            // Each returned row becomes one entity, in reader order; no rows gives an empty list,
            // never null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_GrantM_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new ALROREN.AC.Entity.Elev_GrantM(dataReader));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public IList<ALROREN.AC.Entity.Elev_GrantM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank condition becomes an always-true clause, so every row is paged. Any other
            // text passes through unchanged and needs its own where keyword.
            if (string.IsNullOrWhiteSpace(Where)) {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000)	,
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)	};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Table, selected columns and key column are fixed; only the condition, order and page
            // values vary per call.
            parameters[3].Value = "Elev_GrantM";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The first table of the returned DataSet is read as the page of rows, and the second
            // as the total.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AC.Entity.Elev_GrantM> list=new List<ALROREN.AC.Entity.Elev_GrantM>();
            // Without a DataSet, the list stays empty and RecordCount keeps the value the caller
            // passed in.
            if (ds!=null) {
                if (ds.Tables[0] != null) {
                    list = ALROREN.AC.Entity.Elev_GrantM.GetList(ds.Tables[0]);
                }
                // The total is the first cell of the second table; for example, 37 with PageSize
                // 10 means four pages.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
	}
}
