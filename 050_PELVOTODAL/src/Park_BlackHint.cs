/*
 * Reads and writes rows of the Park_BlackHint table through the DbHelperMSSQL helper, one
 * statement per call, with no state shared between methods. Lookups by BlackHintID or by BlackHint
 * text either test existence or return one entity built from a data reader, with null when nothing
 * matches. Add, Update and Delete send parameterized statements, and Update and Delete report
 * whether any row changed. Listing comes in two forms: every row, or one page fetched through the
 * Pageation stored procedure, which also hands back the total record count through a ref argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;


namespace PELVOTO.DAL
{
	 	//Park_BlackHint
		public class Park_BlackHint:IPark_BlackHint
		{
		   

		    #region  BasicMethod

		  

		

		public bool Exists(int id)
		{
			
			// The int id is formatted straight into the statement text, giving for example
			// BlackHintID=7; DbHelperMSSQL.Exists decides the answer from the COUNT(1) result.
			string strSql=string.Format("select COUNT(1) from Park_BlackHint where BlackHintID={0} ",id);
            return DbHelperMSSQL.Exists(strSql);
		      
		}

        public bool Exists(string name)
        {

            // Doubling each single quote keeps the name inside one string literal, so a'b is sent
            // as 'a''b'; a null name is treated as an empty string.
            string strSql = string.Format("select COUNT(1) from Park_BlackHint where BlackHint='{0}' ", (name ?? string.Empty).Replace("'", "''"));
            return DbHelperMSSQL.Exists(strSql);

        }


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PELVOTO.Entity.Park_BlackHint model)
		{
			// BlackHintID is not in the column list, so the database must assign it, and the new
			// id is not read back to the model.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Park_BlackHint(");
			strSql.Append("[BlackHint],[COperID],[CDateTime],[LMOperID],[LMDateTime] ");
			strSql.Append(") values (");
			strSql.Append("@BlackHint,@COperID,@CDateTime,@LMOperID,@LMDateTime");
			strSql.Append(") ");
			SqlParameter[] parameters = {
					new SqlParameter("@BlackHint", SqlDbType.VarChar,100),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.BlackHint;
			parameters[1].Value = model.COperID;
			parameters[2].Value = model.CDateTime;
			parameters[3].Value = model.LMOperID;
			parameters[4].Value = model.LMDateTime;

			DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_BlackHint model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Park_BlackHint set ");
			strSql.Append(" BlackHint = @BlackHint , ");
			strSql.Append(" COperID = @COperID , ");
			strSql.Append(" CDateTime = @CDateTime , ");
			strSql.Append(" LMOperID = @LMOperID , ");
			strSql.Append(" LMDateTime = @LMDateTime ");
			// Every column, including the creation operator and time, is overwritten from the
			// model, so the model must carry the stored creation values or they are replaced.
			strSql.Append(" where BlackHintID=@BlackHintID  ");
			SqlParameter[] parameters = {
					new SqlParameter("@BlackHintID", SqlDbType.Int),
					new SqlParameter("@BlackHint", SqlDbType.VarChar,100),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.BlackHintID;
			parameters[1].Value = model.BlackHint;
			parameters[2].Value = model.COperID;
			parameters[3].Value = model.CDateTime;
			parameters[4].Value = model.LMOperID;
			parameters[5].Value = model.LMDateTime;
			
			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			// True when a row with that BlackHintID existed; a missing id gives false rather than
			// an error.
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
			strSql.Append("delete from Park_BlackHint ");
			strSql.Append(" where BlackHintID=@BlackHintID ");
			SqlParameter[] parameters = {
					new SqlParameter("@BlackHintID", SqlDbType.Int)			};
			parameters[0].Value = id;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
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
		public PELVOTO.Entity.Park_BlackHint GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from Park_BlackHint ");
			strSql.Append(" where BlackHintID=@BlackHintID ");
			SqlParameter[] parameters = {
					new SqlParameter("@BlackHintID", SqlDbType.Int)			};
			parameters[0].Value = id;

            
			// The using block disposes the reader on both return paths; the entity constructor
			// reads its fields from the current row, so it runs only after Read has moved onto a
			// row.
			using (IDataReader dr=DbHelperMSSQL.ExecuteReader(strSql.ToString(),parameters))
			{
            if (dr.Read())
            {
                return new PELVOTO.Entity.Park_BlackHint(dr);
            }
			else
			{
				return null;
			}
			}
		}

        public PELVOTO.Entity.Park_BlackHint GetModel(string name)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append("  from Park_BlackHint ");
            strSql.Append(" where BlackHint=@BlackHint ");
            SqlParameter[] parameters = {
					new SqlParameter("@BlackHint", SqlDbType.VarChar,100)			};
            parameters[0].Value = name;


            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
            // Only the first matching row is turned into an entity; any further rows with the same
            // BlackHint text are ignored.
            if (dr.Read())
            {
                return new PELVOTO.Entity.Park_BlackHint(dr);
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
        public IList<PELVOTO.Entity.Park_BlackHint> GetList()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from  Park_BlackHint  ");
            IList<PELVOTO.Entity.Park_BlackHint> li = new List<PELVOTO.Entity.Park_BlackHint>();
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), null))
            {
            while (dr.Read())
            {
                li.Add(new PELVOTO.Entity.Park_BlackHint(dr));

            }
            }
            return li;
        }

       /// <summary>
/// 分页查询数据
/// </summary>
public IList<PELVOTO.Entity.Park_BlackHint> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
{
     SqlParameter[] parameters = {
   new SqlParameter("@PageSize", SqlDbType.Int,4),         
   new SqlParameter("@PageIndex", SqlDbType.Int,4),  
   new SqlParameter("@Condition", SqlDbType.VarChar,8000),    
   new SqlParameter("@TheTable", SqlDbType.VarChar,8000),         
   new SqlParameter("@SelectField", SqlDbType.VarChar,8000),  
   new SqlParameter("@OrderBy", SqlDbType.VarChar,8000), 
   new SqlParameter("@TableID", SqlDbType.VarChar,8000)
 };
 if(string.IsNullOrWhiteSpace(Where))
 {
    // A blank filter becomes an always-true condition, so the procedure always gets a WHERE
    // clause; a non-blank Where is passed as given and so must carry its own WHERE keyword.
    Where =" where 2>1 ";
 }
 parameters[0].Value = PageSize;
 parameters[1].Value = PageIndex;
 parameters[2].Value = Where;
 // Table, field list and key column are sent as text, letting the same Pageation procedure page
 // any table.
 parameters[3].Value = "Park_BlackHint";//表名
 parameters[4].Value = "*";//查询字段
 parameters[5].Value = OrderBy;
 parameters[6].Value = "BlackHintID" ;
 DataSet ds=DbHelperMSSQL.RunProcedure("Pageation",parameters,"ds");
 IList<PELVOTO.Entity.Park_BlackHint> li = new List<PELVOTO.Entity.Park_BlackHint>();
 if (ds != null)
 {
     if (ds.Tables[0] != null)
     {
      li = PELVOTO.Entity.Park_BlackHint.GetList(ds.Tables[0]);
     }
     // The total count is read from the first cell of the second result table; when the call
     // returns null, RecordCount keeps the caller's value and an empty list is returned.
     RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
 }
 return li;

}


		#endregion  BasicMethod
	}
}
