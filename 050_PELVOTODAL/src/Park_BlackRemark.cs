/*
 * Gives data access to black-list remark records in the Park_BlackRemark table by writing SQL text
 * directly and running it through DbHelperMSSQL; paging is the exception and goes through the
 * shared Pageation procedure. The remark text is the field checked for duplicates, and BlackRemID
 * picks the row for update, delete and single reads. Each method builds its own command, so calls
 * share no state. A caller adding or renaming a remark checks Exists first and then calls Add or
 * Update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Park_BlackRemark
	/// </summary>
	public class Park_BlackRemark:IPark_BlackRemark
	{
		#region  Method
		/// <summary>
		/// 是否存在
		/// </summary>
		public bool Exists()
		{
			// The where 1=1 clause filters nothing, so the count covers every row of the table and
			// no parameters are needed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Park_BlackRemark");
			strSql.Append(" where 1=1 ");
			SqlParameter[] parameters = {
					};
		
			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}
        
        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        /// <param name="isEdit">true编辑时 false 其它</param>
        /// <param name="blackRemID">编辑取对象Id</param>
        /// <param name="blackRemark">黑名单备注</param>
        public bool Exists(bool isEdit, int blackRemID, string blackRemark)
        {
            // The remark is always sent as a parameter, and a null remark becomes an empty string,
            // so null input is compared against rows whose remark is empty.
            SqlParameter[] parameters = {
					new SqlParameter("@BlackRemark", SqlDbType.VarChar,100)			};
            parameters[0].Value = blackRemark ?? string.Empty;
            // When adding, any row with the same remark counts. When editing, the edited row is
            // left out by its id: for blackRemID 7 the query ends with "BlackRemID <> 7", so
            // saving row 7 with its own current text is not reported as a duplicate.
            if (!isEdit)
            {
                string sql = "select COUNT(1) from Park_BlackRemark where BlackRemark=@BlackRemark";
                return DbHelperMSSQL.Exists(sql, parameters);
            }
            else
            {
                string sql = $"select COUNT(1) from Park_BlackRemark where BlackRemark=@BlackRemark and BlackRemID <> {blackRemID}";
                return DbHelperMSSQL.Exists(sql, parameters);
            }
                
        }
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(PELVOTO.Entity.Park_BlackRemark model)
		{
			// BlackRemID is not in the column list, so this method supplies no id; the helper's
			// ExecuteSql result is returned as the Add result.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Park_BlackRemark(");
			strSql.Append("[BlackRemark],[COperID],[CDateTime],[LMOperID],[LMDateTime] ");
			strSql.Append(") values (");
			strSql.Append("@BlackRemark,@COperID,@CDateTime,@LMOperID,@LMDateTime");
			strSql.Append(") ");

			SqlParameter[] parameters = {
					new SqlParameter("@BlackRemark", SqlDbType.VarChar,100),
					new SqlParameter("@COperID", SqlDbType.Int,4),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int,4),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)
					};

			parameters[0].Value = model.BlackRemark;
			parameters[1].Value = model.COperID;
			parameters[2].Value = model.CDateTime;
			parameters[3].Value = model.LMOperID;
			parameters[4].Value = model.LMDateTime;
			
			return DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
		     
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_BlackRemark model)
		{
			// Every column, including the creation operator and time, is overwritten from the
			// model, so the model must carry the original creation values to keep them.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Park_BlackRemark set ");
				
			strSql.Append(" BlackRemark = @BlackRemark , ");
			strSql.Append(" COperID = @COperID , ");
			strSql.Append(" CDateTime = @CDateTime , ");
			strSql.Append(" LMOperID = @LMOperID , ");
			strSql.Append(" LMDateTime = @LMDateTime ");
			strSql.Append(" where BlackRemID=@BlackRemID  ");
			
			// SqlParameter values are matched by name, so the id can come first here even though
			// it appears last in the SQL text.
			SqlParameter[] parameters = {
					new SqlParameter("@BlackRemID", SqlDbType.Int,4),
					new SqlParameter("@BlackRemark", SqlDbType.VarChar,100),
					new SqlParameter("@COperID", SqlDbType.Int,4),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int,4),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.BlackRemID;
			parameters[1].Value = model.BlackRemark;
			parameters[2].Value = model.COperID;
			parameters[3].Value = model.CDateTime;
			parameters[4].Value = model.LMOperID;
			parameters[5].Value = model.LMDateTime;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when at least one row changed; an id that matches nothing gives false.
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
		public bool Delete(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Park_BlackRemark ");
			strSql.Append(" where BlackRemID=@BlackRemID ");
							SqlParameter[] parameters = {
					new SqlParameter("@BlackRemID", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
            // Returns false when no row with that id existed.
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
		public PELVOTO.Entity.Park_BlackRemark GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from Park_BlackRemark ");
			strSql.Append(" where BlackRemID=@BlackRemID ");

			SqlParameter[] parameters = {
					new SqlParameter("@BlackRemID", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			// The using statement has no braces and covers the whole if/else, so the reader is
			// disposed on both return paths.
			using (IDataReader reader = DbHelperMSSQL.ExecuteReader(strSql.ToString(),parameters))
			if(reader.Read())
			{
				return new PELVOTO.Entity.Park_BlackRemark(reader);
			}
			else	return null;
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_BlackRemark> GetList()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from  Park_BlackRemark  ");
            IList<PELVOTO.Entity.Park_BlackRemark> List = new List<PELVOTO.Entity.Park_BlackRemark>();
			// null is passed as the parameter set because the query has none; an empty table
			// yields an empty list.
			using (IDataReader reader=DbHelperMSSQL.ExecuteReader(strSql.ToString(), null))
			while(reader.Read())
			{
                List.Add(new PELVOTO.Entity.Park_BlackRemark(reader));
			}
            return List;
		}


        public IList<PELVOTO.Entity.Park_BlackRemark> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex",SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
					new SqlParameter("@TableID",SqlDbType.VarChar,8000)};
            // A blank condition becomes " where 2>1 ", which keeps every row; the where keyword is
            // part of the value passed.
            if(string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 "; 
            }
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Park_BlackRemark";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "BlackRemID";
            // Page rows come from the first result table and the total from the first cell of the
            // second. A null data set leaves RecordCount unchanged and the list empty.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_BlackRemark> modelList = new List<PELVOTO.Entity.Park_BlackRemark>();
            if (null != ds)
            {
                if (null != ds.Tables[0])
                {
                    modelList = PELVOTO.Entity.Park_BlackRemark.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return modelList;
        }

		#endregion  Method
	}
}
