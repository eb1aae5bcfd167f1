/*
 * Reads and writes the Park_GrantM table, mostly through named stored procedures run by
 * DbHelperMSSQL, and builds a fresh SqlParameter array on each call, so no state is kept between
 * calls. Exists and the name-based GetModel use inline SQL that treats rows with IsDeleted set as
 * absent. Add returns the new key from an output parameter, while Update, Delete and
 * CopyParkGrantM turn the procedure's reported count into a bool. The paged GetList passes the
 * table name, key column and caller's condition to the shared Pageation procedure, which returns a
 * second result table holding the total row count.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Collections;
using System.Collections.Generic;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Park_GrantM
	/// </summary>
	public class Park_GrantM : IPark_GrantM
	{
        #region 是否存在
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string GrantName, int AutoID)
        {
            // Builds the duplicate-name check, which counts rows with the given name whose
            // IsDeleted is 0 or null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_GrantM");
            strSql.Append(" where ");
            strSql.Append(" ( GrantName = @GrantName and  IsNull(IsDeleted, 0) = 0 )");
            // When a record is being edited, its own AutoID is excluded so its current name does
            // not count as a duplicate. For example, AutoID 5 appends "and AutoID<>5", while 0 or
            // less checks every active row, as before an insert.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }
            // The name is passed as a parameter of at most 20 characters, the same width the
            // insert and update parameters use.
            SqlParameter[] parameters = {
					new SqlParameter("@GrantName", SqlDbType.VarChar,20)			};
            parameters[0].Value = GrantName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        #endregion

        #region  增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_GrantM model)
        {
            int result = 0;
            // The parameter order must match the index assignments below; AutoID sits at index 0
            // and is filled by the procedure, not by the model.
            SqlParameter[] parameters = {	
					new SqlParameter("@AutoID", SqlDbType.Int,4),	
					new SqlParameter("@GrantName", SqlDbType.VarChar,20),		
					new SqlParameter("@IsDeleted", SqlDbType.Bit,1),		
					new SqlParameter("@Remark", SqlDbType.VarChar,50),		
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),		
					new SqlParameter("@CDateTime", SqlDbType.DateTime),		
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),		
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			            
			// Marking AutoID as output lets Park_GrantM_ADD hand back the generated key, which is
			// read after the procedure returns.
			parameters[0].Direction = ParameterDirection.Output;
            
			parameters[1].Value = model.GrantName;			
			parameters[2].Value = model.IsDeleted;			
			parameters[3].Value = model.Remark;			
			parameters[4].Value = model.COperID;			
			parameters[5].Value = model.CDateTime;			
			parameters[6].Value = model.LMOperID;			
			parameters[7].Value = model.LMDateTime;			
            // The count written to result is not used here; the return value depends only on the
            // output parameter.
            DbHelperMSSQL.RunProcedure("Park_GrantM_ADD", parameters, out result);
            // Returns the key the procedure wrote into @AutoID, converted through its text form.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
		#endregion
        #region 更新一条记录
		/// <summary>
		/// 更新一条记录(Park_GrantM)
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_GrantM model)
		{
            int result = 0;
            SqlParameter[] parameters = {					
					new SqlParameter("@AutoID", SqlDbType.Int,4),					
					new SqlParameter("@GrantName", SqlDbType.VarChar,20),					
					new SqlParameter("@IsDeleted", SqlDbType.Bit,1),					
					new SqlParameter("@Remark", SqlDbType.VarChar,50),					
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),					
					new SqlParameter("@CDateTime", SqlDbType.DateTime),					
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),					
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
						
			        // Unlike in Add, AutoID is an input here and selects which row
			        // Park_GrantM_Update changes.
			        parameters[0].Value = model.AutoID;					
			        parameters[1].Value = model.GrantName;					
			        parameters[2].Value = model.IsDeleted;					
			        parameters[3].Value = model.Remark;					
			        parameters[4].Value = model.COperID;					
			        parameters[5].Value = model.CDateTime;					
			        parameters[6].Value = model.LMOperID;					
			        parameters[7].Value = model.LMDateTime;			
            DbHelperMSSQL.RunProcedure("Park_GrantM_Update", parameters, out result);
            // Success means the procedure reported a positive count; 0 or a negative value gives
            // false.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
		#endregion
        #region 删除一条记录
		/// <summary>
		/// 删除数据(Park_GrantM)
		/// </summary>
		public bool Delete(int AutoID)
		{
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			            parameters[0].Value = AutoID;
            // The row is removed through Park_GrantM_Delete by its AutoID, and the method returns
            // true only for a positive reported count.
            DbHelperMSSQL.RunProcedure("Park_GrantM_Delete", parameters, out result);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
		#endregion
        #region  获得数据实体
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_GrantM GetModel(int AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)};
		    parameters[0].Value = AutoID;
            // Only the first row is read, and the reader is disposed on every path. Null is
            // returned when the procedure yields no row.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_GrantM_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new PELVOTO.Entity.Park_GrantM(dataReader);
                }
            }
            return null;
		}

        public PELVOTO.Entity.Park_GrantM GetModel(string name)
        {
            // Looks up the record by name with inline SQL and skips rows whose IsDeleted is set;
            // if several active rows share the name, only the first one returned is used.
            string strSql = string.Format("select * from Park_GrantM where GrantName=@GrantName and IsNull(IsDeleted, 0) = 0");
            SqlParameter[] parameters = {
		            new SqlParameter("@GrantName",SqlDbType.VarChar,20)
			};
            parameters[0].Value = name;
            using (IDataReader dataReader = DbHelperMSSQL.ExecuteReader(strSql, parameters))
            {
                if (dataReader.Read())
                {
                    return new PELVOTO.Entity.Park_GrantM(dataReader);
                }
            }
            return null;
        }

        /// <summary>
        /// 复制一条记录(Park_GrantM)
        /// </summary>
        public bool CopyParkGrantM(int AutoID, int COperID)
        {
            int result = 0;
            // Park_GrantM_Copy receives the source AutoID and the operator ID, and the method
            // returns true only for a positive reported count.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
                    new SqlParameter("@COperID", SqlDbType.SmallInt,2)	};
            parameters[0].Value = AutoID;
            parameters[1].Value = COperID;
            DbHelperMSSQL.RunProcedure("Park_GrantM_Copy", parameters, out result);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
		#endregion  获得数据实体
        #region 获取数据列表
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_GrantM> GetList()
        {
            // An empty parameter array is passed because Park_GrantM_GetList takes no arguments;
            // each row becomes an entity through its reader constructor, and no rows give an empty
            // list.
            SqlParameter[] parameters = { };
            IList<PELVOTO.Entity.Park_GrantM> list = new List<PELVOTO.Entity.Park_GrantM>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_GrantM_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new PELVOTO.Entity.Park_GrantM(dataReader));
                }
                return list;
            }
        }
        #endregion

        #region  分页
        public IList<PELVOTO.Entity.Park_GrantM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty or whitespace condition is replaced by an always-true clause, which also
            // shows the form Where must take: a full clause that starts with the word where.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = { 
                new SqlParameter("@PageSize", SqlDbType.Int,4),
                new SqlParameter("@PageIndex", SqlDbType.Int,4),
                new SqlParameter("@Condition",SqlDbType.VarChar,8000 ),
                new SqlParameter("@TheTable",SqlDbType.VarChar,8000 ),
                new SqlParameter("@SelectField",SqlDbType.VarChar,8000 ),
                new SqlParameter("@OrderBy",SqlDbType.VarChar,8000 ),
                new SqlParameter("@TableID",SqlDbType.VarChar,8000 )};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Pageation pages over whatever it is told: here the Park_GrantM table, all columns
            // and the key column AutoID, with PageSize and PageIndex choosing the slice.
            parameters[3].Value = "Park_GrantM";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<PELVOTO.Entity.Park_GrantM> list = new List<PELVOTO.Entity.Park_GrantM>();
            // If no DataSet comes back, the list stays empty and RecordCount keeps the caller's
            // value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Park_GrantM.GetList(ds.Tables[0]);
                }
                // The total across all pages comes from the first cell of the second result table,
                // not from the length of the returned list.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion  分页
    }
}
